/*
 * Pairs one price list ID with a creation timestamp that must be set explicitly.
 */
using System;

namespace PPSCodeVerify
{
    public class clsEntry
    {
        public int PriceListID { get; set; }
        public DateTime CreatedDate { get; set; }
        public clsEntry()
        {
            
        }
    }
}
