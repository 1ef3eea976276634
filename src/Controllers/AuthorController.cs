/*
 * Serves author data over HTTP under api/Author from the injected repository, a single instance
 * that Startup shares across all requests.
 */
using BookStoreApp.Data;
using Microsoft.AspNetCore.Mvc;

namespace BookStoreApp.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class AuthorController : ControllerBase
    {
        private readonly IAuthorRepository repository;
        public AuthorController(IAuthorRepository repository)
        {
            this.repository = repository;
        }
        /// <summary>
        /// With no verb attribute, this action answers api/Author for any HTTP method.
        /// </summary>
        public IActionResult GetAuthors()
        {
            return Ok(repository.GetAuthors());
        }
        
        [HttpGet("{id}")]
        public IActionResult GetAuthor(int id)
        {
            var author = repository.GetById(id);
            // GetById yields null for an unknown id, which becomes a 404.
            if(author != null)
            {
                return Ok(author);
            }
            else
            {
                return NotFound();
            }
            
        }
    }


}
