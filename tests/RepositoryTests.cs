/*
 * Exercises each repository over HTTP against the in-process WebServer. The constructor starts a
 * server on port 0 and writes its bound address and company 1's credentials into
 * ApplicationBootStrapper. Each test then reads back through a repository or inspects what the
 * server stored for company 1. xUnit creates a new instance per test, so every test gets a fresh
 * server loaded from companies.json, with access ids starting at 1 again; Dispose stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldeNo.Services.Core.Entities;
using RaldeNo.Services.Core.Repositories;
using RaldeNo.Services.Core.Resource;
using RaldeNo.Services.Core.Stubs;
using Xunit;

namespace RaldeNo.Services.Core.Tests
{
    /// <summary>
    /// Calls the repositories as a service does, against a fresh stand-in server on a loopback
    /// port. One class, so the tests never run in parallel over ApplicationBootStrapper's settings.
    /// </summary>
    public class RepositoryTests : IDisposable
    {
        private readonly WebServer server = new WebServer("http://127.0.0.1:0");

        /// <summary>
        /// Company 1 as the server holds it; the dictionary indexer throws KeyNotFoundException if
        /// no company with id 1 was loaded.
        /// </summary>
        private StoredCompany Stored => server.Companies[1];

        public RepositoryTests()
        {
            // Set before any test creates a repository; GetByIdWithAWrongPasswordThrows overrides
            // the password afterwards.
            ApplicationBootStrapper.WebServerUrl = server.Start();
            ApplicationBootStrapper.CompanyId = 1;
            // Sent as the basic-auth password, which the server's Authenticate compares with
            // company 1's stored Password.
            ApplicationBootStrapper.WebServerPassword = "segredo-1";
        }

        public void Dispose()
        {
            server.Dispose();
        }

        private static Access NewAccess(int apartment, string login)
        {
            // EndDate has no fractional seconds, which the server's reply format (dd/MM/yyyy
            // HH:mm:ss) could not carry back, so date equality checks hold.
            return new Access { Apartment = apartment, Login = login, Password = "1234", EndDate = new DateTime(2026, 12, 20, 12, 0, 0), Status = Status.Open };
        }

        [Fact]
        public void AddReturnsTheServersCopyWithItsIdDateAndAdditionalInformation()
        {
            var access = NewAccess(101, "ana");
            access.AdditionalInformation = new AdditionalInformation { IdReservation = 5001, IdGuest = 77 };

            var added = new AccessRepository().Add(access);

            // The first access a fresh server stores gets id Count + 1 = 1.
            Assert.Equal(1, added.Id);
            Assert.Equal(access.EndDate, added.EndDate);
            Assert.Equal(5001, added.AdditionalInformation.IdReservation);
            Assert.Equal(77, added.AdditionalInformation.IdGuest);
        }

        [Fact]
        public void UpdateChangesWhatLaterQueriesReturn()
        {
            var repository = new AccessRepository();
            var access = repository.Add(NewAccess(101, "ana"));
            access.Password = "9876";
            access.EndDate = new DateTime(2026, 12, 24, 11, 30, 0);

            repository.Update(access);

            // Single also checks that Update replaced the stored access in place rather than
            // adding a second one for the same login.
            var found = repository.GetCurrentAccessesForLogin("ana").Single();
            Assert.Equal("9876", found.Password);
            Assert.Equal(access.EndDate, found.EndDate);
        }

        [Fact]
        public void OpenAccessQueriesKeepToTheirFilterAndLeaveClosedAccessesOut()
        {
            var repository = new AccessRepository();
            int open = repository.Add(NewAccess(101, "ana")).Id;
            int other = repository.Add(NewAccess(102, "bia")).Id;
            // A third access, with the same apartment and login as the first, is added and closed
            // at once, so each query below must leave it out by status alone.
            repository.Close(repository.Add(NewAccess(101, "ana")).Id);

            // Ids are 1 and 2 for the open accesses in insertion order, and 3 for the closed one.
            Assert.Equal(new[] { open }, repository.GetActiveByApartment(101).Select(a => a.Id));
            Assert.Equal(new[] { open, other }, repository.GetCurrentAccesses().Select(a => a.Id));
            Assert.Equal(new[] { open }, repository.GetCurrentAccessesForLogin("ana").Select(a => a.Id));
        }

        [Fact]
        public void AccountStatementsReachTheServerWithTheirPointsOfSaleAndItems()
        {
            var item = new AccountStatementItem { DateTime = new DateTime(2026, 12, 14, 20, 15, 0), Product = "Agua", Price = 4.5, Type = "Bar" };
            var pointOfSale = new AccountStatementPointOfSale { Name = "Bar", Items = new List<AccountStatementItem> { item } };

            new AccountStatementRepository().Update(new List<AccountStatement> { new AccountStatement { Apartment = 101, GuestName = "Ana", PointsOfSale = new List<AccountStatementPointOfSale> { pointOfSale } } });

            var stored = Stored.AccountStatements.Single();
            Assert.Equal(101, stored.Apartment);
            var storedItem = stored.PointsOfSale.Single(p => p.Name == "Bar").Items.Single();
            // The values are compared as one tuple; 4.5 is exact in binary, so comparing the
            // double needs no tolerance.
            Assert.Equal(("Agua", 4.5, item.DateTime), (storedItem.Product, storedItem.Price, storedItem.DateTime));
        }

        [Fact]
        public void AnswerNotificationReachesTheServer()
        {
            new CommandRepository().AnswerNotification(new CommandResponseResource { Id = 9, Type = CommandType.RemoveUser, Response = "removed", IsSuccess = true });

            var stored = Stored.CommandResponses.Single();
            Assert.Equal((9, CommandType.RemoveUser, "removed", true), (stored.Id, stored.Type, stored.Response, stored.IsSuccess));
        }

        [Fact]
        public void GetByIdReadsTheCompanysIntegrationAndRouterSettings()
        {
            var company = new CompanyRepository().GetById(1);

            Assert.True(company.EnableAccountStatement);
            // These values come from company 1's entry in companies.json, which the server returns
            // as it was loaded.
            Assert.Equal(IntegrationPms.CmWeb, company.IntegrationConfiguration.Pms);
            Assert.Equal(TimeSpan.FromHours(12), company.IntegrationConfiguration.EndTime);
            Assert.Equal("127.0.0.1", company.MikrotikConfiguration.Ip);
        }

        [Fact]
        public void GetByIdWithAWrongPasswordThrows()
        {
            // Set after the constructor, so the request fails Authenticate and gets 401; the test
            // expects the repository to report this as an Exception with exactly this message.
            ApplicationBootStrapper.WebServerPassword = "wrong";

            var error = Assert.Throws<Exception>(() => new CompanyRepository().GetById(1));

            Assert.Equal("Sem resposta do web server", error.Message);
        }

        [Fact]
        public void StatusReportsReachTheServer()
        {
            var repository = new CompanyRepository();

            repository.UpdateLinkStatus(true);
            repository.UpdateIntegrationServiceStatus("1.2.0");
            repository.UpdateLogsServiceStatus("3.4.5");

            // The server takes both versions from the query string but LinkStatus from the JSON
            // body, so this checks both ways of sending.
            Assert.Equal((true, "1.2.0", "3.4.5"), (Stored.LinkStatus, Stored.IntegrationServiceVersion, Stored.LogsServiceVersion));
        }
    }
}
