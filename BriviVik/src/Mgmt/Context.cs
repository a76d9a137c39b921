/*
 * Empty type; ConfigPath.initPath takes one as ctx but never reads it.
 */
namespace BriviVik.Mgmt
{
    public class Context
    {
    }
}
