# A complex line style of the Pattern line plug-in (only its name is read).
