/*
 * Values are set explicitly from 0 to 4, so each name keeps its integer if members are reordered.
 */
namespace SolbeRa.MorphoControl
{
    public enum TriggerControlMode
    {
        software = 0,
        synchronous = 1,
        level = 2,
        posedge = 3,
        negedge = 4
    }
}
