/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.Web;
using System.Web.UI;

namespace myControl
{
    public class Placeholder
    {


        public Placeholder()
        {
        }
    }
}
