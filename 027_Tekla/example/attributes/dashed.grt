Line.Color=Red
Line.Type=DashedLine
