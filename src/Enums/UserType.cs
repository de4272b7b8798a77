/*
 * Three user levels with fixed values 1 to 3.
 */
namespace eHospital.Enums
{
    public enum UserType
    {
        SuperAdmin=1,
        Admin=2,
        User=3
    }
}
