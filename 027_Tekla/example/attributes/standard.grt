Line.Color=Black
Line.Type=SolidLine
