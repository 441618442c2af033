namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
    /// <summary>
    /// A tree-list node; its id is its creation order, so ids sort in the order nodes were made.
    /// </summary>
    public class TreeListNode
    {
        private static int _Count = 0;
        private readonly string _Id = (++_Count).ToString("D10");

        public string GetId()
        {
            return _Id;
        }
    }
}
