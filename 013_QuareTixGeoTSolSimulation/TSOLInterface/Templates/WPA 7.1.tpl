# Systemtemplate des Rechenkerns: WPA 7.1, Wärmepumpe, Kessel und Solaranlage für Heizung und Trinkwarmwasser
# Teile der Anlage (1 = vorhanden)
name=WPA 7.1
heating=1
hot-water=1
collector=1
solar-heating=1
boiler=1
