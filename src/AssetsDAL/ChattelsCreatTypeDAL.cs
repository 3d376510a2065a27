/*
 * Adds nothing of its own: all of its behaviour is inherited from
 * NamedTableDAL<ChattelsCreatTypeModel>.
 */
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public sealed class ChattelsCreatTypeDAL : NamedTableDAL<ChattelsCreatTypeModel>
    {
    }
}
