namespace AircraftEditor
{
    /// <summary>
    /// A class holding a byte section in an aircraft configuration file. The structure is
    /// AircraftByteSection
    ///     startPos    - The position in the file where this section begins
    ///     Bytes       - The data contained within the configuration
    /// </summary>
    class AircraftByteSection {
        /// <summary>
        /// The array is stored by reference, so later changes to the caller's array show through
        /// Bytes.
        /// </summary>
        public AircraftByteSection(int startpos, byte[] configurationBytes)
        {
            Startpos = startpos;
            Bytes = configurationBytes;
        }

        public int Startpos { get; }
        public byte[] Bytes { get; }
    }
}
