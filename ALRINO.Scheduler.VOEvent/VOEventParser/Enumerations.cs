/*
 * Declares an empty Enumerations class in the parser namespace, with no members.
 */
namespace ALRINO.Scheduler.VOEventParser
{
    using LiquidTechnologies.Runtime.Net35;

    public class Enumerations
    {
    }
}
