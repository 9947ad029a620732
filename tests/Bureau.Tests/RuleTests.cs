/*
 * Checks the rules the data layer rests on. It covers the exact query texts the E32access1 builder
 * produces, the queries a repository sends in order through RecordingProvider, the zip password
 * being encrypted in storage, in-memory ids staying unique across repository instances, and every
 * container binding resolving. Query texts are compared in full, so any change to spacing, field
 * order or literal format breaks these tests.
 */
using System;
using System.Linq;
using DaltaRen.Business.BatchProcessing.Interfaces;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.QueryBuilders;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.Repositories;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.UI.DI;
using Xunit;

namespace Bureau.Tests
{
    /// <summary>
    /// The rules the jobs rest on: the Access queries, the in-memory ids, the container.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void NamedQueriesTakeTheirParametersAsAccessLiterals()
        {
            var builder = new E32access1();

            // Integers are written bare and chars are quoted, giving CompanyID=5 and
            // PayFrequency='M'.
            Assert.Equal("select ID, OperatorID from CompanyAssignments where CompanyID=5 and TaxYear=2024 and PayFrequency='M' and PayPeriod=3",
                builder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.CompanyTempAssignment, 5, 2024, 'M', 3).Query);
            // A single quote in a string parameter is doubled, so O'Brien% becomes 'O''Brien%'.
            Assert.EndsWith("WHERE (GroupID = 2 AND DefaultPermissions LIKE 'O''Brien%')",
                builder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.HasPermission, 2, "O'Brien%").Query);
            Assert.Equal("select ID from Companies", builder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.CompaniesList).Query);
        }

        [Fact]
        public void CrudQueriesFollowTheEntityFieldLists()
        {
            var builder = new E32access1();
            var repository = new ErrorWarningRepository(null, null);
            var error = new ErrorWarning { CompanyID = 2, IsError = true, RaisedOn = new DateTime(2024, 4, 6, 9, 30, 0), TaxYear = 2024, PayFrequency = "M", PayPeriod = 1, Details = "It's wrong" };

            // Booleans become True and False, dates become #MM/dd/yyyy HH:mm:ss#, and null fields
            // become NULL. A NUL character separates the insert from the select max(ID) that reads
            // back the new id.
            Assert.Equal("insert into ErrorsWarnings (ParentID,CompanyID,IsError,RaisedOn,TaxYear,PayFrequency,PayPeriod,Details,Employee,IsResolved,ResolvedBy,ResolvedOn,RunBatchId,Activity,RaisedBy)  "
                + "values (NULL,2,True,#04/06/2024 09:30:00#,2024,'M',1,'It''s wrong',NULL,False,NULL,NULL,NULL,NULL,NULL)\0 select max(ID) from ErrorsWarnings",
                builder.BuildCreateQuery(repository, error.ToFieldArray(false), error.ToValueArray(false)).Query);
            Assert.Equal("select ID,FullName,GroupID from Operators where ID=3 order by FullName", builder.BuildReadQuery(new UserRepository(null, null), "ID=3").Query);
            Assert.Equal("delete from ErrorsWarnings where ID=7", builder.BuildDeleteQuery(repository, "ID=7").Query);
        }

        [Fact]
        public void ClientOwnershipIsAssignedReassignedForAPeriodAndUnassigned()
        {
            var provider = new RecordingProvider();
            // The first queued row answers the lookup of the existing permanent assignment. Its ID
            // 7 is what the following delete removes before the new row is inserted.
            provider.Reads.Enqueue(RecordingProvider.Table(new object[] { 7, 2 }));
            var repository = new CompanyAssignmentRepository(provider, new E32access1());
            // The override puts the recording repository into the service in place of the
            // container's own.
            var service = Container.Get<ICompanyAssignmentService>(new ConstructorParameterOverride("repository", repository));

            service.SetCompanyAssignment(5, 3);
            // No table is queued for this lookup, so Read returns null and the service inserts a
            // new temporary row without deleting anything first.
            service.SetCompanyTempAssignment(5, 4, 2024, 'M', 3);
            service.DeleteCompanyTempAssignment(5, 4, 2024, 'M', 3);
            provider.Reads.Enqueue(RecordingProvider.Table(new object[] { 9, 5, 4, 2024, "M", 3 }));
            var loaded = repository.GetItem(9);

            // Replacing a permanent owner is a select on TaxYear is NULL, then a delete of the
            // found ID, then an insert. A temporary owner is looked up by its full period and
            // deleted by its key fields rather than by ID.
            Assert.Equal(new[]
            {
                "select ID, OperatorID from CompanyAssignments where CompanyID=5 and TaxYear is NULL",
                "delete from CompanyAssignments where ID=7",
                "insert into CompanyAssignments (CompanyID,OperatorID,TaxYear,PayFrequency,PayPeriod)  values (5,3,NULL,NULL,NULL)\0 select max(ID) from CompanyAssignments",
                "select ID, OperatorID from CompanyAssignments where CompanyID=5 and TaxYear=2024 and PayFrequency='M' and PayPeriod=3",
                "insert into CompanyAssignments (CompanyID,OperatorID,TaxYear,PayFrequency,PayPeriod)  values (5,4,2024,'M',3)\0 select max(ID) from CompanyAssignments",
                "delete from CompanyAssignments where CompanyID = 5 AND TaxYear = 2024 AND PayFrequency = 'M' AND PayPeriod = 3",
                "select ID,CompanyID,OperatorID,TaxYear,PayFrequency,PayPeriod from CompanyAssignments where ID=9",
            }, provider.Queries);
            Assert.Equal(new object[] { 5, 4, 2024, "M", 3 }, new object[] { loaded.CompanyID, loaded.OperatorID, loaded.TaxYear, loaded.PayFrequency, loaded.PayPeriod });
        }

        [Fact]
        public void ZipPasswordIsStoredEncryptedAndReadBackPlain()
        {
            var provider = new RecordingProvider();
            var repository = new ReportPackRepository(provider, new E32access1());
            var pack = new ReportPack { ReportPackTemplateID = 1, Zipped = true, ZipPassword = "s3cret", OutputFolder = "", EmailSubject = "", EmailBody = "", EmailSignature = "", EmailReplyToAddress = "", EmailAddress = "" };

            Assert.Equal(41, repository.CreateItem(pack));
            // ToValueArray(true) gives the stored values. Position 4 holds the stored form of the
            // password, which must appear quoted in the insert while the plain text must not.
            var stored = pack.ToValueArray(true);
            Assert.DoesNotContain("s3cret", provider.Queries.Single());
            Assert.Contains("'" + stored[4] + "'", provider.Queries.Single());

            provider.Reads.Enqueue(RecordingProvider.Table(stored));
            // Reading the stored values back returns the plain password. The id passed does not
            // matter, because the provider answers with the queued row.
            Assert.Equal("s3cret", repository.GetItem(0).ZipPassword);
        }

        [Fact]
        public void InMemoryIdsStayUniqueAcrossRepositoryInstances()
        {
            var first = new BatchTaskRepository(null, null);
            var second = new BatchTaskRepository(null, null);
            // The two instances share one store, so the item created through first is read through
            // second, and ids stay distinct across the whole store.
            int id = first.CreateItem(new BatchTask { BatchID = 2, TaskID = 3, Sequence = 2 });

            var ids = second.GetItems().Select(t => t.ID).ToList();
            Assert.Equal(ids.Count, ids.Distinct().Count());
            Assert.Equal(3, second.GetItem(id).TaskID);
        }

        [Fact]
        public void EveryContainerBindingResolves()
        {
            // The interfaces are taken from the namespaces of IChecklistRepository and
            // IChecklistService, plus IBatchProcessor. The count of 69 must change whenever an
            // interface is added to or removed from those namespaces.
            var interfaces = new[] { typeof(IChecklistRepository), typeof(IChecklistService) }
                .SelectMany(t => t.Assembly.GetTypes().Where(i => i.IsInterface && i.Namespace == t.Namespace))
                .Concat(new[] { typeof(IBatchProcessor) }).ToList();

            Assert.Equal(69, interfaces.Count);
            // Get is non-public and generic, so it is called through reflection for each type. An
            // empty override array stands for its parameter array.
            foreach (var type in interfaces)
                Assert.IsAssignableFrom(type, typeof(Container).GetMethod("Get", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).MakeGenericMethod(type).Invoke(null, new object[] { new ConstructorParameterOverride[0] }));
        }
    }
}
