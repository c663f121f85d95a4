/*
 * Reads which data version, A or B, a settings leaf marks as active. Any value other than the
 * names of those two enum members is read as NotAppliable. SetVersion writes the matching form: an
 * empty string for NotAppliable, so that ReadVersion maps it back the same way.
 */
using System;
using SelnoTix.Domain.Configurations.Adapters;
using SelnoTix.Foundation.ConfigurationsFoundation;

namespace SelnoTix.Domain.Configurations {
    public class MDataVersioner {
        FSettingsLeaf m_activeFolder;
        FSettingsLeaf m_readyFolder;

        public MDataVersioner(FSettingsLeaf activeFolder, FSettingsLeaf readyFolder, String mutexName) {
            this.m_activeFolder = activeFolder;
            this.m_readyFolder = readyFolder;
        }

        public DataVersion GetActiveVersion() {
            return ReadVersion(m_activeFolder);
        }

        static DataVersion ReadVersion(FSettingsLeaf leaf) {
            // The value is refreshed before it is read, so changes made elsewhere since the last
            // read are picked up.
            leaf.RefreshValue();
            var value = leaf.GetStringValue();
            if (value == DataVersion.A.ToString()) return DataVersion.A;
            if (value == DataVersion.B.ToString()) return DataVersion.B;
            return DataVersion.NotAppliable;
        }

        void SetVersion(FSettingsLeaf item, DataVersion dataVersion) {
            if (dataVersion == DataVersion.NotAppliable) {
                item.UpdateValue("");
            } else {
                item.UpdateValue(dataVersion.ToString());
            }
        }
    }
}
