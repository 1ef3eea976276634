/*
 * Plain data shape for one author, read and written by the repository and returned by the
 * controller.
 */
using System;

namespace BookStoreApp.Models
{
    public class Author
    {
        public int AuthorId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public DateTime DOB { get; set; }
    }
}
