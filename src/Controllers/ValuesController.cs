/*
 * Returns fixed greeting strings under api/Values, one plain and one built from the route's name
 * segment.
 */
using Microsoft.AspNetCore.Mvc;
using System.Linq;

namespace BookStoreApp.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ValuesController : ControllerBase
    {
        public string GetMessage()
        {
            return "Hello, This is a message from ValuesController";
        }
        [HttpGet("{name}")]
        public string GetMessage(string name)
        {
            // No separator is added, so name Bob yields HelloBob.
            return "Hello" + name;
        }
    }
}
