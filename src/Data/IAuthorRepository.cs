/*
 * Declares reads and changes over the author store that the controller depends on; each changing
 * method returns an Author.
 */
using System.Collections.Generic;
using BookStoreApp.Models;

namespace BookStoreApp.Data
{
    public interface IAuthorRepository
    {
        IList<Author> GetAuthors();
        Author GetById(int id);
        Author AddAuthor(Author author);
        Author UpdateAuthor(Author author);
        Author DeleteAuthor(Author author);
    }
}
