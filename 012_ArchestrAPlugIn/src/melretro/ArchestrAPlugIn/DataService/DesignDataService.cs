/*
 * Supplies fixed sample data through the IDataService callback methods, with no external source.
 * Each GetData overload builds a new object and passes it straight to the caller's callback before
 * returning, so the callback runs synchronously on the calling thread. The Galaxy overload hands
 * over an empty instance. The EmbeddedConfigurationInfo overload fills in every part that class
 * exposes: symbol name, contextual element, substitution entries and wizard entries.
 */
using melretro.ArchestrAPlugIn.Interfaces;
using melretro.GBI.Common;
using melretro.GBI.Common.Models;
using System;
using System.Collections.Generic;
using System.Windows;

namespace melretro.ArchestrAPlugIn.DataService
{
    public class DesignDataService : IDataService
    {
        public DesignDataService()
        {
        }
        /// <summary>
        /// The Galaxy keeps whatever values its parameterless constructor gives it; nothing is set
        /// here.
        /// </summary>
        public void GetData(Action<Galaxy> callback)
        {
            // Use this to create design time data

            var item = new Galaxy();

            callback(item);
        }

        public void GetData(Action<EmbeddedConfigurationInfo> callback)
        {

            EmbeddedConfigurationInfo fake = new EmbeddedConfigurationInfo() { SymbolName = "Fake EmbeddedConfigurationInfo" };
            var testElement = new EmbeddedSymbol() { Name = "Fake EmbeddedSymbol" , 
                Attributes = new List<GalaxyAttributeInfo>() };
            // All three attributes use the AttributeName context and differ only in their name and
            // value strings.
            testElement.Attributes.Add(new GalaxyAttributeInfo("Test Attribute1", "Test Value1", GalaxyAttributeContext.AttributeName));
            testElement.Attributes.Add(new GalaxyAttributeInfo("Test Attribute2", "Test Value2", GalaxyAttributeContext.AttributeName));
            testElement.Attributes.Add(new GalaxyAttributeInfo("Test Attribute3", "Test Value3", GalaxyAttributeContext.AttributeName));


            // Each substitution entry gets fake as its second argument; together the three cover
            // the InstanceName, Attribute and Litteral types, two with Substitued true and one
            // false.
            fake.SubstitutionInfos.Add(new SubstituteStringInfo("AttrNameSubstitute", fake) {Substitued = true, SubstituteType = SusbstituteType.InstanceName});
            fake.SubstitutionInfos.Add(new SubstituteStringInfo("AttrValSubstitute", fake) { Substitued = false, SubstituteType = SusbstituteType.Attribute });
            fake.SubstitutionInfos.Add(new SubstituteStringInfo("LitteralSubstitute", fake) { Substitued = true, SubstituteType = SusbstituteType.Litteral });
            // Keys here equal their values, including one entry whose key and value are both
            // empty; the keys must stay distinct, since the collection initializer throws on a
            // duplicate key; the last argument matches one of the keys.
            fake.WizardInfos.Add(new WizardOptionInfo("WizardName1", new Dictionary<string, string>() { {"WizardOption1","WizardOption1" },
            {
                String.Empty,
                String.Empty
            },
            {
                "WizardOption2",
                "WizardOption2"
            } }, "WizardOption1"));

            fake.WizardInfos.Add(new WizardOptionInfo("WizardName2", new Dictionary<string, string>() { {"WizardOption3","WizardOption3" },
            {
                "WizardOption4",
                "WizardOption4"
            } }, "WizardOption4"));
            // Going through the setter raises the change notifications, and from now on
            // InstanceName returns "Fake EmbeddedSymbol".
            fake.ContextualElement = testElement;
            callback(fake);
        }
    }
}
