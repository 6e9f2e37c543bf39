/*
 * Checks that SetData swaps in the given result and log lists by reference while leaving targets,
 * ids and insert count untouched and stamping LastUpdate as UTC, and that OlxUser reads a nested
 * JSON data object.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class ModelTests
    {
        [Fact]
        public void SetDataSwapsResultsAndLogsAndKeepsTheRest()
        {
            var session = new AppSession("c", "n", new AppSettings());
            session.Targets.Add(new LeadTarget());
            session.ListIds.Add("1");
            session.JmlInsert = 3;
            // default(DateTime) has Kind Unspecified, so the final Utc assertion only passes if
            // SetData rewrites LastUpdate.
            session.LastUpdate = default(DateTime);
            var results = new List<Lead> { new Lead() };
            var logs = new List<Log>();
            session.SetData(results, logs);
            Assert.Same(results, session.Results);
            Assert.Same(logs, session.Logs);
            Assert.Single(session.Targets);
            Assert.Single(session.ListIds);
            Assert.Equal(3, session.JmlInsert);
            Assert.Equal(DateTimeKind.Utc, session.LastUpdate.Kind);
        }

        [Fact]
        public void OlxUserReadsItsDataObject()
        {
            Assert.NotNull(JsonConvert.DeserializeObject<OlxUser>("{\"data\":{\"id\":1}}").data);
        }
    }
}
