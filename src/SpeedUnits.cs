/*
 * Names a speed unit. A default-valued SpeedUnits is Unintialized, because it is the first member.
 */
namespace glo2vbo
{
    public enum SpeedUnits
    {
        Unintialized,
        Mph,
        Kph
    }
}
