/*
 * Holds the details a user gives when registering for a demo: name, contact and country are fixed
 * at construction, while income and wealth may be set afterwards.
 */
namespace FenvaRex.Domain.Adapter.Inputs
{
    public class DemoUserRegistrationForm
    {

        public DemoUserRegistrationForm(string firstName, string surname, string email, string phone, int countryId)
        {
            FirstName = firstName;
            Surname = surname;
            Email = email;
            Phone = phone;
            CountryId = countryId;
        }

        public int AppCode { get; }

        public string FirstName { get; }

        public string Surname { get; }

        public string Email { get; }

        public string Phone { get; }

        public int CountryId { get; }

        /// <summary>
        /// The constructor does not take this value, so it stays zero until a caller sets it.
        /// </summary>
        public int Income { get; set; }

        public int Wealth { get; set; }
    }
}
