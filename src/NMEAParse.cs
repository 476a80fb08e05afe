/*
 * Plain mutable record of one sample's position and motion fields, with no logic or validation.
 */
namespace glo2vbo
{
    public class datapoint
    {
        /// <summary>
        /// Stored as unparsed text; no time format is checked here.
        /// </summary>
        public string timestamp;
        public double latitude;
        public double longitude;
        public double altitude;
        public double speed;
        public double accel;
        public double heading;
        public int satellites;
    }
}
