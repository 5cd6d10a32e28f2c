/*
 * Groups grid commands into four facades, Hide, Select, Show and Toggle, each built around an
 * IGridMgr and passing every call, with its arguments unchanged, to the matching IGridMgr method.
 * No method here checks or changes its inputs, so rules on provider, group, tag, priority range or
 * row number are left to IGridMgr. The private parameterless constructors leave only the
 * IGridMgr-taking constructor usable from outside, so the GridMgr each facade uses always comes
 * from its caller.
 */
using System.Windows.Forms;
using ElleLix.AlarmGrid.Entity.Configuration;

namespace ElleLix.AlarmGrid.UI.Grid.Methods
{
    public class Hide : BaseMethod
    {
        /// <summary>
        /// Private, so a Hide is never built without an IGridMgr.
        /// </summary>
        private Hide()
        {
        }

        public Hide(IGridMgr gridMgr)
        {
            GridMgr = gridMgr;
        }

        public void All()
        {
            GridMgr.HideAll();
        }

        public void Group(string providerName, string groupName)
        {
            GridMgr.HideGroup(providerName, groupName);
        }

        /// <summary>
        /// fromPiority and toPiority pass on as given; their order is not checked here.
        /// </summary>
        public void Priority(string providerName, string groupName, int fromPiority, int toPiority)
        {
            GridMgr.HidePriority(providerName, groupName, fromPiority, toPiority);
        }

        public void Selected()
        {
            GridMgr.HideSelected();
        }

        public void SelectedGroup()
        {
            GridMgr.HideSelectedGroup();
        }

        public void SelectedPriority()
        {
            GridMgr.HideSelectedPriority();
        }

        public void SelectedTag()
        {
            GridMgr.HideSelectedTag();
        }

        /// <summary>
        /// The tag is passed on together with the priority bounds, with no check of either here.
        /// </summary>
        public void Tag(string providerName, string groupName, string tag, int fromPiority, int toPiority)
        {
            GridMgr.HideTag(providerName, groupName, tag, fromPiority, toPiority);
        }

        public void Visible()
        {
            GridMgr.HideVisible();
        }
    }

    public class Select : BaseMethod
    {
        private Select()
        {
        }

        public Select(IGridMgr gridMgr)
        {
            GridMgr = gridMgr;
        }

        public void All()
        {
            GridMgr.SelectAll();
        }

        public void Group(string providerName, string groupName)
        {
            GridMgr.SelectGroup(providerName, groupName);
        }

        /// <summary>
        /// rowNumber is passed on without any range check.
        /// </summary>
        public void Item(int rowNumber)
        {
            GridMgr.SelectItem(rowNumber);
        }

        public void Priority(string providerName, string groupName, int fromPiority, int toPiority)
        {
            GridMgr.SelectPriority(providerName, groupName, fromPiority, toPiority);
        }

        public void Tag(string providerName, string groupName, string tag, int fromPiority, int toPiority)
        {
            GridMgr.SelectTag(providerName, groupName, tag, fromPiority, toPiority);
        }
    }

    public class Show : BaseMethod
    {
        private Show()
        {
        }

        public Show(IGridMgr gridMgr)
        {
            GridMgr = gridMgr;
        }

        public void Context()
        {
            GridMgr.ShowContext();
        }

        public void Sort()
        {
            GridMgr.ShowSort();
        }

        public void Statistics()
        {
            GridMgr.ShowStatistics();
        }

        public void Hidden()
        {
            GridMgr.ShowHidden();
        }


        public void Favorite()
        {
            GridMgr.ShowQueryFavorites();
        }
    }

    public class Toggle : BaseMethod
    {
        private Toggle()
        {
        }

        public Toggle(IGridMgr gridMgr)
        {
            GridMgr = gridMgr;
        }

        public void All()
        {
            GridMgr.ToggleAll();
        }

        /// <summary>
        /// rowNumber is passed on without any range check, as in Select.Item.
        /// </summary>
        public void Item(int rowNumber)
        {
            GridMgr.ToggleItem(rowNumber);
        }
    }
}
