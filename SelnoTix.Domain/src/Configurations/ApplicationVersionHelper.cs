/*
 * Turns a free-form version string into a System.Version with up to four numeric parts. Empty
 * input and a single non-numeric token give 0.0, and a plain integer gives major.0. Dotted strings
 * are split and scanned segment by segment. Numeric segments are kept as they are, service-pack
 * segments are converted, and any other segment is dropped, so the parts that follow it move left.
 */
using System;
using System.Collections.Generic;

namespace SelnoTix.Domain.Configurations {
    public class ApplicationVersionHelper {
        public static Version ParseVersion(String version) {
            // Empty or null input gives 0.0, the same as an unparsable single token.
            if (String.IsNullOrEmpty(version)) return new Version();
            if (!version.Contains(".")) {
                Int32 optVersion = 0;
                if (!Int32.TryParse(version, out optVersion)) {
                    return new Version();
                } else {
                    return new Version(optVersion, 0);
                }

            }

            // e.g. version = 3.8.4, 4.5.5.2
            String[] subs = version.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            List<int> parts = new List<int>();
            // Only the first four segments are read; "1.2.3.4.5" gives 1.2.3.4.
            for (Int32 i = 0; i < 4; i++) {
                if (subs.Length > i) {
                    String sub = subs[i];
                    Int32 s = 0;
                    // A segment that is neither numeric nor recognised as a service pack adds
                    // nothing, so "1.x.3" gives 1.3.0.0.
                    if (Int32.TryParse(sub, out s)) {
                        parts.Add(s);
                    } else {
                        // parse SP versions
                        if (sub.StartsWith("SP")) {
                            Int32 sp = 0;
                            if (Int32.TryParse(sub.Replace("SP", ""), out sp)) {
                                // A part like "SP2" is scaled, so "5.1.SP2" gives
                                // 5.1.20000.0.
                                parts.Add(sp * 10000);
                                continue;
                            }
                        }
                        // Handles SP written inside a segment: "5.2 SP 1" has segment "2 SP 1",
                        // which becomes "2  1" after removing SP; its numbers are summed to 3,
                        // giving 5.3.0.0.
                        if (sub.Contains("SP")) {
                            String subSub = sub.Replace("SP", "").Trim();
                            if (subSub.Contains(" ")) {
                                Int32 ssubInt = 0;
                                foreach (var ssub in subSub.Split(" ".ToCharArray())) {
                                    Int32 sssub = 0;
                                    if (Int32.TryParse(ssub, out sssub)) {
                                        ssubInt += sssub;
                                    }
                                }
                                parts.Add(ssubInt);
                            } else {
                                Int32 partNumber = 0;
                                if (Int32.TryParse(sub.Replace("SP", ""), out partNumber)) {
                                    parts.Add(partNumber);
                                }
                            }
                        }
                    }
                }
            }
            // Missing parts default to 0; a negative part makes the Version constructor throw
            // ArgumentOutOfRangeException.
            return new Version(parts.Count > 0 ? parts[0] : 0, parts.Count > 1 ? parts[1] : 0, parts.Count > 2 ? parts[2] : 0, parts.Count > 3 ? parts[3] : 0);
        }


    }
}
