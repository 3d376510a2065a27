/*
 * An int TransferableCode paired with its name.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class ChattelsTransferableModel
    {
        public int TransferableCode { get; set; }
        public string TransferableName { get; set; }
    }
}
