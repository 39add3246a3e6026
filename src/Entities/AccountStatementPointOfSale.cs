/*
 * A named point of sale holding the statement items charged there.
 */
using System.Collections.Generic;

namespace RaldeNo.Services.Core.Entities
{
    public class AccountStatementPointOfSale
    {
        public string Name { get; set; }

        public List<AccountStatementItem> Items { get; set; }
    }
}
