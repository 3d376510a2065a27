/*
 * A basic repair of one asset named by GChattelsID: its number and letter number, register and
 * letter dates as DateTime, GcbID, GstID, a description and a decimal Cost.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsBasicRepairModel
    {
        public Guid GAssetsBasicRepairID { get; set; }
        public string AssetsBasicRepairNo { get; set; }
        public string AssetsBasicRepairLetterNo { get; set; }
        public DateTime DateRegister { get; set; }
        public DateTime DateLetter { get; set; }
        public Guid GcbID { get; set; }
        public Guid GstID { get; set; }
        public Guid GChattelsID { get; set; }
        public string Description { get; set; }
        public decimal Cost { get; set; }
    }
}
