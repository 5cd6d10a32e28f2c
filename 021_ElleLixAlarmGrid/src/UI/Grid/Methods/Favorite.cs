namespace ElleLix.AlarmGrid.UI.Grid.Methods
{
    /// <summary>
    /// Favorite Methods Class
    /// </summary>
    public class Favorite : BaseMethod
    {
        #region Constructor

        /// <summary>
        /// When user calls this method, the private construct is called.     
        /// This will cause the constructor of its derived class is not excute
        /// causing the exception: Internal Error: base not set in constructor
        /// </summary>
        private Favorite() { }

        public Favorite(IGridMgr gridMgr)
        {
            this.GridMgr = gridMgr;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Select Default Filter
        /// </summary>
        public void Default()
        {
            // Each method here only passes its work on to the grid manager given to the
            // constructor.
            this.GridMgr.SelectDefaultFilter();
        }

        /// <summary>
        /// Export Selected Favorites
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="FileName"></param>
        public void Export(string FilePath, string FileName)
        {
            this.GridMgr.ExportFavorites(FilePath, FileName);
        }

        /// <summary>
        /// Import Favorites
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="FileName"></param>
        /// <param name="ImportType"></param>           
        public void Import(string FilePath, string FileName,string ImportType)
        {
            this.GridMgr.ImportFavorites(FilePath, FileName, ImportType);
        }

        /// <summary>
        /// Select Favorite view
        /// </summary>
        /// <param name="favoriteName"></param>
        public void Select(string favoriteName)
        {
            this.GridMgr.SelectFilter(favoriteName);
        }
        #endregion
    }
}
