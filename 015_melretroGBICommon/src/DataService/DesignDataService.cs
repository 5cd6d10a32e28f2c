/*
 * Supplies fixed sample data for designers through the same callback-based IDataService contract,
 * and calls each callback synchronously before returning. Both overloads build a small template
 * with the attribute names TYPE, NAME and DESCRIPTION, plus an instance named Instance_001.
 */
using System;
using System.Collections.Generic;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;

namespace melretro.GBI.Common.DataService
{
    /// <summary>
    /// A service giving simple data to use when designing some element
    /// </summary>
    public class DesignDataService : IDataService
    {
        public void GetData(Action<ConcatenatedValue> callback)
        {
            var template = new TemplateBase("MyTemplate", new List<string>() { "TYPE", "NAME", "DESCRIPTION" });
            var instance = new InstanceBase(template, "Instance_001");
            // Setting the preview instance gives a preview something to evaluate; for example,
            // TYPE "PUMP" and NAME "P1" would render as "PU_P1".
            template.PreviewInstance = instance;

            ConcatenatedValue result = new ConcatenatedValue(template);
            // Middle with StartIndex 1 and Length 2 keeps the first two characters of TYPE.
            result.Add(new CEReference(result) { Function = SubstringFunction.Middle, Text = "TYPE", Length = 2, StartIndex = 1 });
            result.Add(new CELitteral(result) { Text = "_" });
            result.Add(new CEReference(result) { Text = "NAME" });


            callback(result);
        }

        public void GetData(Action<IGalaxyBindable> callback)
        {
            var template = new TemplateBase("MyGraphic", new List<string>() { "NAME", "TYPE", "DESCRIPTION" });
            var instance = new InstanceBase(template, "Instance_001");
            var result = new GalaxyBindings(template);
            // The rule keys used here are the template's attribute names, so each one must match a
            // name in the list above.
            result.AttributeRules["NAME"].Context = GalaxyAttributeContext.Field;
            result.AttributeRules["NAME"].BindingKey = "OtherName";
            result.AttributeRules["DESCRIPTION"].Context = GalaxyAttributeContext.UDA;
            result.AttributeRules["TYPE"].Imported = false;
            callback(result);
        }
    }
}
