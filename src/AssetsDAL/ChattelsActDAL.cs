/*
 * Adds nothing of its own: every operation comes from NamedTableDAL<ChattelsActModel>.
 */
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public sealed class ChattelsActDAL : NamedTableDAL<ChattelsActModel>
    {
    }
}
