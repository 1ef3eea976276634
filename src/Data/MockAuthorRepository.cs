/*
 * Keeps authors in an in-memory list seeded with four entries and implements the repository
 * against it. Delete and update find their target through GetById, so matching is by AuthorId
 * alone. The list is shared by whoever holds this instance.
 */
using BookStoreApp.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BookStoreApp.Data
{
    public class MockAuthorRepository : IAuthorRepository
    {
        /// <summary>
        /// Lives as long as the singleton and resets on restart. The DOB strings are month first and
        /// are parsed with the invariant culture, whatever the server's culture.
        /// </summary>
        private List<Author> list = new()
        {
            new Author()
            {
                AuthorId = 1,
                FirstName = "Alice",
                LastName = "Carter",
                Email = "alice@bookstore.example",
                DOB = Convert.ToDateTime("08/08/1968", CultureInfo.InvariantCulture)
            },
            new Author()
            {
                AuthorId = 2,
                FirstName = "Ben",
                LastName = "Hollis",
                Email = "ben@bookstore.example",
                DOB = Convert.ToDateTime("12/10/1976", CultureInfo.InvariantCulture)
            },
            new Author()
            {
                AuthorId = 3,
                FirstName = "Clara",
                LastName = "Moreno",
                Email = "clara@bookstore.example",
                DOB = Convert.ToDateTime("11/16/1990", CultureInfo.InvariantCulture)
            },
            new Author()
            {
                AuthorId = 4,
                FirstName = "Daniel",
                LastName = "Price",
                Email = "daniel@bookstore.example",
                DOB = Convert.ToDateTime("11/28/1995", CultureInfo.InvariantCulture)
            }
        };
        public Author AddAuthor(Author author)
        {
            // A new id is one past the current maximum: with ids 1 to 4 the next is 5, and
            // deleting 4 first would hand out 4 again. Max throws on an empty list.
            author.AuthorId = list.Max(a => a.AuthorId) + 1;
            list.Add(author);
            return author;
        }

        public Author DeleteAuthor(Author author)
        {
            // Removes the stored instance, not the argument; for an unknown id this is null,
            // Remove finds nothing and the list is unchanged. The argument is returned either way.
            Author a = GetById(author.AuthorId);
            list.Remove(a);
            return author;
        }

        public IList<Author> GetAuthors()
        {
            // Hands out the live list, so changes made by callers alter the store.
            return list;
        }

        public Author GetById(int id)
        {
            // Null when no author has this id.
            return list.FirstOrDefault(a => a.AuthorId == id);    
        }

        public Author UpdateAuthor(Author author)
        {
            // Copies fields onto the stored author and keeps its id; an unknown id changes
            // nothing, and the argument is returned either way.
            Author a = GetById(author.AuthorId);
            if (a != null)
            {
                a.FirstName = author.FirstName;
                a.LastName = author.LastName;
                a.Email = author.Email;
                a.DOB = author.DOB;
            }
            return author;
        }

    }
}
