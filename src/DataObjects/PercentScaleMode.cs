namespace ZALVAREN.Documentation.Contracts.DataObjects
{
    /// <summary>
    /// Gives the chart the information which type of
    /// percent scale has to be displayed.
    /// </summary>
    public enum PercentScaleMode
    {
        /// <summary>
        /// No percent scale is drawn.
        /// </summary>
        None,
        
        StandardRange,
        
        /// <summary>
        /// Percent scale over a differential measurement range instead of the standard range.
        /// </summary>
        DifferentialMeasurementRange
    }
}
