/*
 * Describes a DCT segment type by id, name, description, category, FIR list and flight-level band.
 * Id is a read-only alias of TypeId, FIRList starts null, and FlightlevelLimit starts at 0 to 999.
 */
namespace SelnoTix.NavigationDatabase.Entity {
    using System.Collections.Generic;

    public class DCTSegmentType {
        public DCTSegmentType() {
            this.FlightlevelLimit = new DCTSegmentFlightlevelLimit();
        }

        public int Id { get { return this.TypeId; } }

        public int TypeId { get; set; }
        public string TypeName { get; set; }
        public string Description { get; set; }
        public DCTSegmentCategory Category { get; set; }
        public List<string> FIRList { get; set; }
        public DCTSegmentFlightlevelLimit FlightlevelLimit { get; set; }
    }
}
