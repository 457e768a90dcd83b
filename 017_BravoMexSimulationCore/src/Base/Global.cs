// MeteoBlock names the location class of 015 without its namespace.
global using LocationInfo = PVModelling.DiffuseModel.LocationInfo;
