/*
 * Six picture kinds, in declaration order with underlying values 0 to 5.
 */
namespace ZALVAREN.Documentation.Contracts.Enums
{
    public enum PictureType
    {
        LinearisationCurve,
        ProtracLinearisationCurve,
        DisplayAreasSettings,
        EchoCurve,
        Flume,
        Tank
    }
}
