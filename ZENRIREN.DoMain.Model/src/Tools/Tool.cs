/*
 * Empty class with no members beyond an explicit parameterless constructor.
 */
namespace ZENRIREN.Domain.Model.Tools
{
    public class Tool
    {
        public Tool() { }
    }
}
