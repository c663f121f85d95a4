using System;

namespace WPFModule.AirportInformation.Services
{
    /// <summary>
    /// A runway of an airport as listed on the general page: its name and length.
    /// </summary>
    public class Runway : ICloneable
    {
        public string Name { get; set; }
        public string Length { get; set; }

        public Runway Clone()
        {
            return new Runway { Name = Name, Length = Length };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
