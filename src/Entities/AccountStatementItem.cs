/*
 * One charged line in a statement: when it happened, the product, its price and a free-text type.
 */
using System;

namespace RaldeNo.Services.Core.Entities
{
    public class AccountStatementItem
    {
        public DateTime DateTime { get; set; }

        public string Product { get; set; }

        public double Price { get; set; }

        public string Type { get; set; }
    }
}
