/*
 * Integration tests start the app in memory with WebApplicationFactory and call its HTTP
 * endpoints, checking plain-text replies, the author JSON, status codes, and that changes made
 * through the host's IAuthorRepository show up in later requests. xUnit's class fixture gives
 * every test in this class one shared factory, and so one shared host. Two tests build their own
 * factory to get a separate host: one to serve requests under a chosen culture, the other to
 * change repository data.
 */
using BookStoreApp.Data;
using BookStoreApp.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Xunit;

namespace BookStoreApp.Tests
{
    public class EndpointTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly HttpClient client;

        public EndpointTests(WebApplicationFactory<Program> factory)
        {
            // Every client from this factory talks to the same shared in-memory host.
            client = factory.CreateClient();
        }

        [Fact]
        public async Task RootAnswersHelloWorld()
        {
            Assert.Equal("Hello World!", await client.GetStringAsync("/"));
        }

        [Fact]
        public async Task MessageComesFromAppSettings()
        {
            Assert.Equal("Hello from appsettings.json", await client.GetStringAsync("/Message"));
        }

        [Fact]
        public async Task ShowProcessNamesTheHostingProcess()
        {
            Assert.Equal("Current Process " + Process.GetCurrentProcess().ProcessName,
                await client.GetStringAsync("/ShowProcess"));
        }

        [Fact]
        public async Task AuthorsListsTheSamplesForAnyVerb()
        {
            // GET and POST must return the same author list, so one route answers both verbs.
            foreach (var method in new[] { HttpMethod.Get, HttpMethod.Post })
            {
                var response = await client.SendAsync(new HttpRequestMessage(method, "api/Author"));
                var authors = await response.Content.ReadFromJsonAsync<List<Author>>();
                // The four sample authors must come back with ids 1 to 4 in this order.
                Assert.Equal(new[] { 1, 2, 3, 4 }, authors.Select(a => a.AuthorId));
                Assert.Equal("Moreno", authors[2].LastName);
                Assert.Equal(new DateTime(1990, 11, 16), authors[2].DOB);
            }

            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            // Setting the culture first and preserving the execution context lets the test server
            // handle the request in this flow's context, which carries en-GB.
            using var dayFirst = new WebApplicationFactory<Program>();
            dayFirst.Server.PreserveExecutionContext = true;
            var served = await dayFirst.CreateClient().GetFromJsonAsync<List<Author>>("api/Author");
            // The expected 10 December 1976 shows that the date is read day first under en-GB.
            Assert.Equal(new DateTime(1976, 12, 10), served[1].DOB);
        }

        [Fact]
        public async Task AuthorByIdFindsMissesAndRejects()
        {
            var author = await client.GetFromJsonAsync<Author>("api/Author/3");
            Assert.Equal("Clara Moreno", author.FirstName + " " + author.LastName);
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/Author/9")).StatusCode);
            // A non-numeric id must give 400, while a numeric id with no author gives 404.
            Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("api/Author/abc")).StatusCode);
        }

        [Fact]
        public async Task ValuesAnswersAnyVerbAndGreetsByName()
        {
            foreach (var method in new[] { HttpMethod.Get, HttpMethod.Delete })
            {
                var response = await client.SendAsync(new HttpRequestMessage(method, "api/Values"));
                Assert.Equal("Hello, This is a message from ValuesController", await response.Content.ReadAsStringAsync());
            }
            // The name is appended straight after "Hello" with no separator.
            Assert.Equal("HelloBob", await client.GetStringAsync("api/Values/Bob"));
        }

        [Fact]
        public async Task RepositoryChangesAreServedToLaterRequests()
        {
            using var factory = new WebApplicationFactory<Program>();
            var http = factory.CreateClient();
            var repository = factory.Services.GetRequiredService<IAuthorRepository>();

            var added = repository.AddAuthor(new Author { FirstName = "Eve", LastName = "Stone" });
            // After the four samples, the repository gives the new author id 5.
            Assert.Equal(5, added.AuthorId);
            Assert.Equal("Stone", (await http.GetFromJsonAsync<Author>("api/Author/5")).LastName);

            repository.UpdateAuthor(new Author { AuthorId = 5, FirstName = "Eva", LastName = "Stone" });
            // Updating an id that does not exist must not add an author, so the count stays 5.
            repository.UpdateAuthor(new Author { AuthorId = 42, FirstName = "Nobody" });
            Assert.Equal("Eva", (await http.GetFromJsonAsync<Author>("api/Author/5")).FirstName);
            Assert.Equal(5, repository.GetAuthors().Count);

            repository.DeleteAuthor(new Author { AuthorId = 5 });
            Assert.Equal(HttpStatusCode.NotFound, (await http.GetAsync("api/Author/5")).StatusCode);
        }
    }
}
