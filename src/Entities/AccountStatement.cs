/*
 * Groups one apartment's and guest's statement items by point of sale, for
 * AccountStatementRepository.Update.
 */
using System.Collections.Generic;

namespace RaldeNo.Services.Core.Entities
{
    public class AccountStatement
    {
        public int Apartment { get; set; }

        public string GuestName { get; set; }

        public List<AccountStatementPointOfSale> PointsOfSale { get; set; }


    }
}
