# Systemtemplate des Rechenkerns: WPA 8, Wärmepumpe und Kessel mit Trinkwasserspeicher
# Teile der Anlage (1 = vorhanden)
name=WPA 8
heating=1
hot-water=1
collector=0
solar-heating=0
boiler=1
