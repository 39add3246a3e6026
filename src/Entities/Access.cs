/*
 * Holds one network access record with its login, expiry and status. The reservation and guest ids
 * travel as a JSON string in IntegrationAdditionalInformation, which the AdditionalInformation
 * property converts in both directions.
 */
using System;
using Newtonsoft.Json;

namespace RaldeNo.Services.Core.Entities
{
    public class Access
    {
        public int Id { get; set; }

        public int Apartment { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public DateTime EndDate { get; set; }

        public Status Status { get; set; }

        public int ConnectionPlanId { get; set; }

        public string IntegrationAdditionalInformation { get; set; }
        public string GuestName { get; set; }

        /// <summary>
        /// The string is parsed again on every read, so changes to the returned object are lost
        /// unless it is assigned back. A null or empty string reads as null, and assigning null
        /// clears the string.
        /// </summary>
        public AdditionalInformation AdditionalInformation
        {
            get
            {
                if (string.IsNullOrEmpty(IntegrationAdditionalInformation))
                    return null;

                return JsonConvert.DeserializeObject<AdditionalInformation>(IntegrationAdditionalInformation);
            }
            set
            {
                IntegrationAdditionalInformation = value != null ? JsonConvert.SerializeObject(value) : null;
            }
        }
    }
}
