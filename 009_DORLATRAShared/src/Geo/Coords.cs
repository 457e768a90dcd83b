namespace DORLATRA.Shared.Geo
{
    /// <summary>A point on the earth in decimal degrees (north and east positive).</summary>
    public struct Coords
    {
        public float Latitude;
        public float Longitude;

        public Coords(float latitude, float longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public override string ToString() => $"{Latitude}, {Longitude}";
    }
}
