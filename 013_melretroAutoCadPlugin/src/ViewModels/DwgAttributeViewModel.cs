/*
 * Shows one attribute of a block instance in the AutoCAD import UI. Each attribute is linked back
 * to the instance view model that created it. Through that instance, the attribute reaches the
 * owning block's binding rules and can preview the value its rule would produce.
 */
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.ViewModels;
using System.Text;

namespace melretro.AutoCadPlugin.ViewModels
{
    public class DwgAttributeViewModel : AttributeViewModel
    {
        DwgInstanceViewModel instanceViewModel;

        public DwgAttributeViewModel(DwgInstanceViewModel instanceVM)
            : base()
        {
            instanceViewModel = instanceVM;
        }

        /// <summary>
        /// The rule is looked up by the attribute's key in the block's AttributeRules. If the
        /// attribute, the instance, the instance's model or the block is missing, or no rule exists
        /// for the key, the preview is empty.
        /// </summary>
        public string ValuePreview
        {
            get
            {
                if (Model != null && instanceViewModel != null && instanceViewModel.Model != null && instanceViewModel.Block != null
                    && instanceViewModel.Block.Bindings.AttributeRules.ContainsKey(Model.Key))
                {
                    IGalaxyAttributeRule rule = instanceViewModel.Block.Bindings.AttributeRules[Model.Key];
                    // The rule's value definition is applied to the whole instance model, not just
                    // to this attribute.
                    return rule.ValueDefinition.GetString(instanceViewModel.Model);
                }

                return string.Empty;
            }
        }

        public override string Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // An edited value can change the rule output, so the preview is raised again after
                // the base setter stores it.
                base.Value = value;
                RaisePropertyChanged(() => ValuePreview);
            }
        }
    }
}
