/*
 * Unit tests of the publisher core rules, run without a network. They cover batching, mapping HTTP
 * status codes to outcomes, deciding what gets cached and spreading error responses onto
 * submission items. They also cover the JSON converters that write sentinel values as null, and
 * cache expiry. CountingPublisher swaps in a connector that only records batch sizes and always
 * answers OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.PublisherCore;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;
using Newtonsoft.Json;
using Xunit;

namespace Publishers.Tests
{
    public class RuleTests
    {
        private class CountingConnector : Connector
        {
            public readonly List<int> Batches = new List<int>();

            public override Response Send(ISubmission submission)
            {
                // Records how many items each call carried, and always answers 200 OK with an
                // empty body.
                Batches.Add(submission.GetSubmissionItems().Count);
                return new Response(HttpStatusCode.OK, "");
            }
        }

        private class CountingPublisher : Publisher
        {
            public readonly CountingConnector Counter = new CountingConnector();
            public CountingPublisher() : base("test") { }
            /// <summary>
            /// Publisher sends through this property, so overriding it routes every batch to the
            /// counter.
            /// </summary>
            public override Connector Connector => Counter;
        }

        [Fact]
        public void Send_SplitsPendingItemsIntoBatchesOfBatchSize()
        {
            var publisher = new CountingPublisher { BatchSize = 2 };
            for (var i = 0; i < 5; i++) publisher.Add(new SubmissionItem());

            Assert.True(publisher.Send());
            // Five items in batches of two give 2, 2 and then the remaining 1.
            Assert.Equal(new[] { 2, 2, 1 }, publisher.Counter.Batches);
        }

        [Theory]
        [InlineData(200, true, false, false)]
        [InlineData(201, true, false, false)]
        [InlineData(204, false, false, true)]
        [InlineData(400, false, true, false)]
        [InlineData(500, false, false, true)]
        public void Response_MapsStatusCodes(int status, bool valid, bool dataError, bool error)
        {
            // 204 counts as an error, not as valid, so only 200 and 201 are accepted. Only 400 is
            // a data error.
            var response = new Response((HttpStatusCode)status, null);
            Assert.Equal(new[] { valid, dataError, error }, new[] { response.IsValid, response.IsDataError, response.IsError });
        }

        [Theory]
        [InlineData(400, false)]
        [InlineData(401, true)]
        [InlineData(422, false)]
        [InlineData(503, true)]
        public void StatusRequiresCaching_AboveBadRequestExcept422(int status, bool cache) =>
            Assert.Equal(cache, CacheUtility.StatusRequiresCaching((HttpStatusCode)status));

        [Fact]
        public void BadRequest_PutsFieldErrorsOnTheirItemsAndRecordsTheProblem()
        {
            var employees = new[] { new EVCEmployee(), new EVCEmployee() };
            var submission = new EVCEmployeesSubmission(employees);
            var response = new Response(HttpStatusCode.BadRequest,
                "{\"code\":\"400\",\"description\":\"Invalid\",\"log_trace\":\"t1\",\"errors\":{\"[1].surname\":[\"required\",\"too short\"],\"batch\":[\"mixed\"]}}");
            var errors = new Dictionary<string, string>();

            // UpdateItemStates puts the field errors on the items, and ProcessResponse records the
            // overall problem in the dictionary.
            submission.UpdateItemStates(response);
            submission.ProcessResponse(response, errors);

            Assert.Null(employees[0].Errors);
            // The key [1].surname picks item 1 by index, and its messages are joined with a comma
            // after the field name. The batch key carries no index and lands on no item.
            Assert.Equal(new[] { "surname: required, too short" }, employees[1].Errors);
            Assert.True(employees[0].IsPending);
            // An item with field errors stops being pending, while the untouched item stays
            // pending for a later send.
            Assert.False(employees[1].IsPending);
            Assert.Equal("Error: 400 Description: Invalid Log Trace: t1", errors.Single().Value);
        }

        [Fact]
        public void OtherFailure_LeavesItemsPendingWithTheProblemAsError()
        {
            var employees = new[] { new EVCEmployee() };
            var submission = new EVCEmployeesSubmission(employees);

            // A fault body yields a problem message built from errorcode and faultstring.
            submission.UpdateItemStates(new Response(HttpStatusCode.ServiceUnavailable, "{\"fault\":{\"faultstring\":\"down\",\"detail\":{\"errorcode\":\"e1\"}},\"code\":\"503\"}"));

            // A failure that is not a data error leaves every item pending.
            Assert.True(employees[0].IsPending);
            Assert.Equal("Error: e1 Description: down", submission.Error.GetProblemMessage());
        }

        [Fact]
        public void NullConverters_WriteTheirSentinelsAsNullAndReadNullBack()
        {
            var money = new JsonNullDecimalConverter();
            var date = new JsonNullConverter<DateTime>(StandardValue.NullDateLte1900);

            // The sentinel decimal is written as null while ordinary amounts pass through. A
            // converter built on a different sentinel also leaves 12.5 as it is.
            Assert.Equal("null", JsonConvert.SerializeObject(JsonNullDecimalConverter.Null, money));
            Assert.Equal("12.5", JsonConvert.SerializeObject(12.5m, money));
            Assert.Equal("12.5", JsonConvert.SerializeObject(12.5m, new JsonNullConverter<decimal>(StandardValue.VB6CurrencyMaxValue)));
            // The date converter writes 1899-12-30 as null but keeps 1900-01-02, and reading null
            // back gives 1900-01-01.
            Assert.Equal("null", JsonConvert.SerializeObject(new DateTime(1899, 12, 30), date));
            Assert.Equal("\"1900-01-02T00:00:00\"", JsonConvert.SerializeObject(new DateTime(1900, 1, 2), date));
            Assert.Equal(new DateTime(1900, 1, 1), JsonConvert.DeserializeObject<DateTime>("null", date));
        }

        [Theory]
        [InlineData(2, 0, 0, false)]
        [InlineData(3, 0, 0, true)]
        [InlineData(0, -3, 0, false)]
        [InlineData(0, -3, -1, true)]
        public void Cache_ExpiresAfterThreeAttemptsOrThreeMonths(int attempts, int months, int days, bool expired)
        {
            var cache = new Cache<EVCEmployee>(new[] { new EVCEmployee { EmployerId = "e" } })
            {
                // A cache expires at three previous attempts, or once it was created more than
                // three months ago. Exactly three months old is still valid, and one day older has
                // expired.
                PreviousAttempts = attempts,
                CreatedDateTime = DateTime.Today.AddMonths(months).AddDays(days)
            };
            Assert.Equal(expired, cache.HasExpired);
        }
    }
}
