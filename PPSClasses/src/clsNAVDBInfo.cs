/*
 * Holds a navigation database cycle name and its validity date range.
 */
using System;

namespace PPSClasses;

public class clsNAVDBInfo
{
    public string NAVCycle { get; set; }
    public DateTime ValidFrom { get; set; }
    public DateTime ValidTo { get; set; }
}
