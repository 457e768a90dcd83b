# Systemtemplate des Rechenkerns: WPA 3, Wärmepumpe mit Solaranlage für Trinkwarmwasser
# Teile der Anlage (1 = vorhanden)
name=WPA 3
heating=1
hot-water=1
collector=1
solar-heating=0
boiler=0
