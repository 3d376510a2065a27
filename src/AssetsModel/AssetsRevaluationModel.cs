/*
 * The header of a revaluation: its number and letter number, register and letter dates, GcbID and
 * GstID. Its lines point back to it by GAssetsRevaluationID.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class AssetsRevaluationModel
    {
        public Guid GAssetsRevaluationID { get; set; }
        public string AssetsRevaluationNo { get; set; }
        public string AssetsRevaluationLetterNo { get; set; }
        public DateTime DateRegister { get; set; }
        public DateTime DateLetter { get; set; }
        public Guid GcbID { get; set; }
        public Guid GstID { get; set; }
    }
}
