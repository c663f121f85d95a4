/*
 * Keeps settings in a list that never holds two entries with the same CodeName; enumeration
 * follows first-insertion order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    public class PPSSettingsCollection: IEnumerable<IPPSSetting>
    {
        public PPSSettingsCollection()
        {
            Settings = new List<IPPSSetting>();
        }
        private List<IPPSSetting> Settings { get; }
        public IEnumerator<IPPSSetting> GetEnumerator()
        {
            return Settings.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// On a CodeName match the existing entry is kept and only its Value is replaced, so the
        /// last value added wins while the first object stays.
        /// </summary>
        public void Add(IPPSSetting setting)
        {
            var already = Settings.FirstOrDefault(s => s.CodeName == setting.CodeName);
            if (already == null)
                Settings.Add(setting);
            else
                already.Value = setting.Value;
        }
    }
}
