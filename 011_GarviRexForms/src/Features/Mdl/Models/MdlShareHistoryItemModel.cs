using System;
using System.Collections.Generic;
using GarviRex.Forms.Features.Mdl.Pages;

namespace GarviRex.Forms.Features.Mdl.Models
{
    /// <summary>
    /// One row of the mDL share history, shown in local time.
    /// </summary>
    public class MdlShareHistoryItemModel
    {
        public int Id { get; set; }
        public string Reader { get; set; }
        public DateTimeOffset Occurred { get; set; }
        public string TransactionType { get; set; }
        public List<MdlApprovedItemModel> ApprovedItems { get; set; }

        public string OccurredDate => Occurred.ToLocalTime().ToString("yyyy-MM-dd");
        public string OccurredTime => Occurred.ToLocalTime().ToString("hh:mm:ss tt");
    }
}
