namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// One drive parameter row of the parameter page: the show-table columns plus the dictionary
    /// address.
    /// </summary>
    public class DriverParamItem
    {
        public int GroupLevel { get; set; }
        public bool Collapsed { get; set; }
        public bool CheckState { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string DataValue { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public string DefaultValue { get; set; }
        public string Unit { get; set; }
        public string Index { get; set; }
        public string SubIndex { get; set; }
        public string DataType { get; set; }
    }
}
