/*
 * Starts the real app through WebApplicationFactory, with one factory shared by this class's
 * tests, and checks its HTTP responses. The chat page is fetched as server-rendered HTML and
 * checked for the opening conversation. The error page is fetched from a host switched to the
 * Production environment.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using TelerikBlazorApp2UPDATEDEXT.Components;

namespace TelerikBlazorApp2UPDATEDEXT.Tests
{
    /// <summary>
    /// The app as Program.cs starts it, answering over HTTP.
    /// </summary>
    public class HostTests : IClassFixture<WebApplicationFactory<App>>
    {
        private readonly WebApplicationFactory<App> Factory;

        public HostTests(WebApplicationFactory<App> factory)
        {
            Factory = factory;
        }

        [Fact]
        public async Task ChatPageShowsTheOpeningConversation()
        {
            var response = await Factory.CreateClient().GetAsync("/Chat");
            string html = await response.Content.ReadAsStringAsync();

            Assert.Equal(200, (int)response.StatusCode);
            Assert.Contains("Sunday, October 1, 2023", html);
            Assert.Contains("Hey Jamie, do you have a minute?", html);
            Assert.Contains("I can send you the files or a link - which one works best for you?", html);
            // Splitting on a string and subtracting one counts its occurrences, so each marker
            // must appear exactly twice.
            Assert.Equal(2, html.Split("images/chat/avatar-dog.jpg").Length - 1);
            Assert.Equal(2, html.Split(">Seen<").Length - 1);
        }

        [Fact]
        public async Task ErrorPageAnswersOutsideDevelopment()
        {
            // WithWebHostBuilder derives a separate factory with the environment overridden,
            // leaving the shared factory unchanged.
            var client = Factory.WithWebHostBuilder(host => host.UseEnvironment("Production")).CreateClient();

            var response = await client.GetAsync("/Error");

            Assert.Equal(200, (int)response.StatusCode);
            Assert.Contains("An error occurred while processing your request.", await response.Content.ReadAsStringAsync());
        }
    }
}
