/*
 * Holds one setting with a name, code, description and on/off flag. Each instance gets a fresh
 * random Guid when it is constructed, so two settings with equal fields still have different Ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.UIUtilities.CustomSettingsSelector
{
    public partial class CustomSetting
    {
        public CustomSetting(string name, string code, string description, bool isEnabled = false)
        {
            Name = name;
            Code = code;
            Description = description;
            IsEnabled = isEnabled;
            Id = Guid.NewGuid();
        }

        public Guid Id { get; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public bool IsEnabled { get; set; }
    }
}
