/*
 * Ways to form an access credential, chosen separately for LoginType and PasswordType.
 */
namespace RaldeNo.Services.Core.Entities
{
    public enum LoginPasswordType
    {
        Automatic,
        Apartment,
        Name,
        Surname,
        Code,
        NameAndSurname
    }
}
