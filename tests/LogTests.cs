/*
 * Checks the trace log parser and the Log record: Util.ConvertFile reads a trace into LogObject
 * entries, and Log keeps its level, parses a GUID user and appends detail lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IxriDor.Win.Datos;
using IxriDor.Win.Object;
using Xunit;

namespace IxriDor.Win.Tests
{
    public class LogTests
    {
        /// <summary>
        /// A GUID-shaped user, so Log can parse it into UserId.
        /// </summary>
        const string User = "5b1c9a54-6f1d-4c3a-9a0b-2f6a7d1e8c11";

        [Fact]
        public void ConvertFileGivesOneEntryPerHeaderClosedByADetailLine()
        {
            // The line before any header is ignored, the first header's second detail line is
            // dropped, and the last header, with no detail line after it, yields no entry.
            string trace = "# CRM Tracing Version 2.0\n"
                + "a line before any header\n"
                + "[2026-01-02 10:00:00.1] Process: w3wp |Organization:org1 |Thread: 7 |Category: Platform.Sql |User: " + User + " |Level: Error |ReqId: r1 | CrmService.Update\n"
                + ">Crm Exception: the record is locked\n"
                + ">a later detail line\n"
                + "[2026-01-02 10:00:01.5] Process: w3wp |Organization:org1 |Thread: 8 |Category: Platform |User: system |Level: Info |ReqId: r2 | Publisher.Publish\n"
                + ">Publish finished\n"
                + "[2026-01-02 10:00:02.0] Process: w3wp |Organization:org1 |Thread: 9 |Category: Platform |User: system |Level: Verbose |ReqId: r3 | Dangling.Header\n";

            List<LogObject> logs = new Util().ConvertFile(new MemoryStream(Encoding.UTF8.GetBytes(trace)));

            Assert.Equal(2, logs.Count);
            LogObject first = logs[0];
            Assert.Equal("2026-01-02 10:00:00.1", first.TimeLog);
            Assert.Equal("w3wp", first.Process);
            // The expected values pin how whitespace is kept: Organization and ReqId keep the
            // spaces around them in the line and Method keeps its leading space, while Thread and
            // Level come trimmed.
            Assert.Equal("org1 ", first.Organization);
            Assert.Equal("7", first.Thread);
            Assert.Equal("Platform.Sql", first.Category);
            Assert.Equal(User, first.User);
            Assert.Equal("Error", first.Level);
            Assert.Equal(" r1 ", first.ReqId);
            Assert.Equal(" CrmService.Update", first.Method);
            Assert.Equal(">Crm Exception: the record is locked", first.Detail);
            Assert.Equal("Info", logs[1].Level);
            Assert.Equal(">Publish finished", logs[1].Detail);
        }

        [Fact]
        public void ALogKeepsItsLevelAndReadsAGuidUserAsUserId()
        {
            var log = new Log("2026-01-02 10:00:00.1", "w3wp", "7", "Platform", User, "Error");
            Assert.Equal("Error", log.Level);
            Assert.Equal(new Guid(User), log.UserId);
            // A user that isn't a GUID, such as system, leaves UserId null.
            Assert.Null(new Log("2026-01-02 10:00:00.1", "w3wp", "7", "Platform", "system", "Info").UserId);
        }

        [Fact]
        public void AddDetailsPutsEachNewDetailOnItsOwnLine()
        {
            // Detail starts empty, and the first AddDetails is expected to add no line break
            // before its text.
            var log = new Log("2026-01-02 10:00:00.1", "w3wp", "7", "Platform", User, "Error") { Detail = string.Empty };
            log.AddDetails("first");
            log.AddDetails("second");
            Assert.Equal("first" + Environment.NewLine + "second", log.Detail);
        }
    }
}
