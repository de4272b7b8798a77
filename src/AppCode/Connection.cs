/*
 * Holds one connection string shared by the whole process; it is null until some code assigns it.
 */
namespace eHospital.AppCode
{
    public class Connection
    {
        public static string myconnection;
    }
}
