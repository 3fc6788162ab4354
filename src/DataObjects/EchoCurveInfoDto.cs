/*
 * Holds labels, texts and axis bounds for an echo curve as plain settable properties with no
 * logic; every text entry, including the offset and shot values, is kept as a string.
 */
namespace ZALVAREN.Documentation.Contracts.DataObjects
{
    public sealed class EchoCurveInfoDto
    {
        public string Spg_offset { get; set; }
        public string EchoShot { get; set; }
        public string CurveName1 { get; set; }
        public string CurveName2 { get; set; }
        public string CurveName3 { get; set; }
        public string CurveName4 { get; set; }

        public string SondenLaengeText { get; set; }
        public string StoersignalAusblendungText { get; set; }
        public string DistanzString { get; set; }
        public string DistanzTrennschicht { get; set; }
        public string DistanzFuellstand { get; set; }
        public string DistanzProzentString { get; set; }

        public string Plattform { get; set; }

        /// <summary>
        /// XStart/XEnd and YStart/YEnd are two independent ranges; nothing enforces that a start
        /// lies below its end.
        /// </summary>
        public double XStart { get; set; }
        public double XEnd { get; set; }
        public double YStart { get; set; }
        public double YEnd { get; set; }
    }
}
