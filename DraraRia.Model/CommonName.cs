/*
 * Holds a place's name, street address, city and GPS location as plain settable properties.
 */
namespace DraraRia.Model
{
    public class CommonName
    {
        public string Address { get; set; }
        public string City { get; set; }
        public GpsCoordinate GpsLocation { get; set; }
        public string Name { get; set; }
    }
}
