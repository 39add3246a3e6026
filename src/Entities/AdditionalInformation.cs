/*
 * Reservation and guest ids stored as JSON inside Access.
 */
namespace RaldeNo.Services.Core.Entities
{
    public class AdditionalInformation
    {
        public int IdReservation { get; set; }

        public int IdGuest { get; set; }

    }
}
