/*
 * Runs one pass of the integration flow against a web server: stores the connection settings,
 * reads the company, adds an access for an apartment, lists that apartment's open accesses, then
 * closes the new access and reports a service version. The settings go into
 * ApplicationBootStrapper before the first repository is constructed.
 */
using System;
using RaldeNo.Services.Core.Entities;
using RaldeNo.Services.Core.Repositories;

namespace RaldeNo.Services.Core.Example
{
    /// <summary>
    /// Uses the library as an integration service does. Arguments: server URL, company id,
    /// password, apartment, login.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Missing arguments throw IndexOutOfRangeException, and non-numeric ones
            // FormatException from int.Parse, before any request is sent.
            ApplicationBootStrapper.WebServerUrl = args[0];
            ApplicationBootStrapper.CompanyId = int.Parse(args[1]);
            ApplicationBootStrapper.WebServerPassword = args[2];
            int apartment = int.Parse(args[3]);

            var companyRepository = new CompanyRepository();
            var company = companyRepository.GetById(ApplicationBootStrapper.CompanyId);
            Console.WriteLine($"Company {company.Id}: PMS {company.IntegrationConfiguration.Pms}, router {company.MikrotikConfiguration.Ip}");

            var accessRepository = new AccessRepository();
            // The end date is midnight today plus three days plus the company's end time; with an
            // end time of 12:00 and a run on the 10th, the access ends on the 13th at 12:00.
            var access = accessRepository.Add(new Access
            {
                Apartment = apartment,
                Login = args[4],
                Password = "1234",
                EndDate = DateTime.Today.AddDays(3) + company.IntegrationConfiguration.EndTime,
                Status = Status.Open,
                ConnectionPlanId = company.IntegrationConfiguration.ConnectionPlanId,
                AdditionalInformation = new AdditionalInformation { IdReservation = 5001, IdGuest = 77 }
            });
            Console.WriteLine($"Added access {access.Id}, ending {access.EndDate}");

            // Runs before Close, so the access just added can still be listed as open.
            foreach (var open in accessRepository.GetActiveByApartment(apartment))
                Console.WriteLine($"Open in apartment {apartment}: access {open.Id}, login {open.Login}, ending {open.EndDate}");

            accessRepository.Close(access.Id);
            Console.WriteLine($"Closed access {access.Id}");

            companyRepository.UpdateIntegrationServiceStatus("1.0.0");
            Console.WriteLine("Reported integration service version 1.0.0");
        }
    }
}
