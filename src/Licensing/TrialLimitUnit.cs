/*
 * Lists the two units in which a trial limit can be expressed.
 */
namespace Licensing
{
    internal enum TrialLimitUnit
    {
        /// <summary>
        /// As the first member, this is value 0, the enum's default.
        /// </summary>
        Trial_Days,
        Runtime_Minutes                       
    }
}
