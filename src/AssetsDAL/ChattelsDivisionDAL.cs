/*
 * Adds nothing of its own: every operation comes from NamedTableDAL<ChattelsDivisionModel>.
 */
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public sealed class ChattelsDivisionDAL : NamedTableDAL<ChattelsDivisionModel>
    {
    }
}
