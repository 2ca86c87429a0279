/*
 * Mutable data holder for one log entry. Every field is text except the user identifier, a
 * nullable Guid, so an entry without a user can leave it null.
 */
using System;

namespace IxriDor.Win.Object
{
    public class LogObject
    {
        public string TimeLog { get; set; }
        public string Process { get; set; }
        public string Thread { get; set; }
        public string Category { get; set; }
        public string User { get; set; }
        public Guid? UserId { get; set; }
        public string Level { get; set; }
        public string Organization { get; set; }
        public string ReqId { get; set; }
        public string Method { get; set; }
        public string Detail { get; set; }
    }
}
