/*
 * Declares a class with no members.
 */
namespace DORSANEX.AssetsModel
{
    public class ChangeFactModel
    {
    }
}
