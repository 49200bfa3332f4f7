/*
 * Drives the Chat component through bUnit as a user would: it types into the input, clicks send
 * and file buttons, right-clicks messages and answers speech callbacks, then checks the rendered
 * markup and the recorded JavaScript calls. Each test instance gets its own BunitContext from
 * NewContext, which Dispose releases. Its hosting environment points at the src folder, so the
 * page reads real files under wwwroot/chat-files. One test instead builds its own context over an
 * empty temporary folder. JS interop runs in loose mode, so calls succeed without setup and are
 * checked only afterwards.
 */
using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;
using TelerikBlazorApp2UPDATEDEXT.Components;

namespace TelerikBlazorApp2UPDATEDEXT.Tests
{
    /// <summary>
    /// The Chat page rendered with the stand-in chat, used as a person would.
    /// </summary>
    public class ChatTests : IDisposable
    {
        /// <summary>
        /// Found once by walking up from the test binaries and shared by every test, including the
        /// file size and byte comparisons.
        /// </summary>
        private static readonly string SrcFolder = FindSrcFolder();
        private static readonly string ChatFiles = Path.Combine(SrcFolder, "wwwroot", "chat-files");

        /// <summary>
        /// xUnit creates one class instance per test, so each test gets a fresh context, which
        /// Dispose releases.
        /// </summary>
        private readonly BunitContext Context = NewContext(SrcFolder);

        public void Dispose()
        {
            Context.Dispose();
        }

        [Fact]
        public void SendAddsTheMessageThenTheRepliesItsKeywordChooses()
        {
            var page = Context.Render<Chat>();

            // Send fills the input and clicks send, and the replies depend on the keyword in the
            // text.
            Send(page, "Please send the files");

            // Skip(2) passes over the two opening messages, leaving the sent text followed by its
            // two replies.
            Assert.Equal(new[] { "Please send the files", "Cool, I'll send them now. Thanks", "Sorry, I forgot to upload my CV" },
                page.FindAll(".k-chat-bubble").Skip(2).Select(e => e.TextContent));
            // Index 2 is the status of the message just sent, after the statuses of the two
            // opening messages.
            Assert.Equal("Sent", page.FindAll(".k-message-status")[2].TextContent);
            Assert.Equal(new[] { "Portfolio.pdf", "Cover_Letter.pdf", "CV.pdf" }, page.FindAll(".k-file-name").Select(e => e.TextContent));
            // Expected sizes come from the files on disk as a byte count plus " B"; for example, a
            // 1234-byte file must show "1234 B".
            Assert.Equal(new[] { "Portfolio.pdf", "Cover_Letter.pdf", "CV.pdf" }.Select(name => new FileInfo(Path.Combine(ChatFiles, name)).Length + " B"),
                page.FindAll(".k-file-size").Select(e => e.TextContent));
            // An empty value attribute, unlike the missing one before any typing, shows the input
            // was cleared after sending.
            Assert.Equal("", page.Find("input.k-input").GetAttribute("value"));

            Send(page, "A link, please");
            // StartsWith is used because the link continues past the checked prefix.
            Assert.StartsWith("Here you go, mate https://portfolio.example/sample_user/", page.FindAll(".k-chat-bubble").Last().TextContent);

            Send(page, "Hello");
            // Text with neither keyword gets the prompt to choose.
            Assert.Equal("Please choose between 'files' or 'link' - which option works best for you?", page.FindAll(".k-chat-bubble").Last().TextContent);
        }

        [Fact]
        public void DownloadSendsTheFileBytesAndMIMEType()
        {
            var page = Context.Render<Chat>();
            Send(page, "files");

            FileAction(page, "Download", 0).Click();

            // The download finishes after the click returns, so WaitForAssertion retries until the
            // call is recorded, and only then are its arguments read.
            page.WaitForAssertion(() => Context.JSInterop.VerifyInvoke("downloadFileFromBytes"));
            var call = Context.JSInterop.VerifyInvoke("downloadFileFromBytes");
            // The arguments are, in order, base64 of the file bytes, the file name and the MIME
            // type.
            Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(Path.Combine(ChatFiles, "Portfolio.pdf"))), call.Arguments[0]);
            Assert.Equal("Portfolio.pdf", call.Arguments[1]);
            Assert.Equal("application/pdf", call.Arguments[2]);
        }

        [Fact]
        public void MissingFileShowsTheFallbackSizeAndDownloadsNothing()
        {
            // A fresh temp directory with an empty chat-files folder, so every listed file is
            // missing on disk.
            var emptySrc = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(emptySrc, "wwwroot", "chat-files"));
            using var context = NewContext(emptySrc);
            var page = context.Render<Chat>();
            Send(page, "files");

            FileAction(page, "Download", 0).Click();

            // With no file to measure, the page shows its fallback size text instead of a byte
            // count, and the click sends nothing to JavaScript.
            Assert.Equal("1.91 MB", page.FindAll(".k-file-size")[0].TextContent);
            context.JSInterop.VerifyNotInvoke("downloadFileFromBytes");
        }

        [Fact]
        public void ShareOpensTheDialogAndClosingKeepsItClosed()
        {
            var page = Context.Render<Chat>();
            Send(page, "files");

            FileAction(page, "Share", 0).Click();
            Assert.Equal("Share attachment", page.Find(".k-window-title").TextContent);
            Assert.Equal(7, page.FindAll(".k-window-content button").Count);
            // Closes through the title bar action; Render re-renders so the check sees the markup
            // after the dialog was removed.
            page.Find(".k-window-titlebar-action").Click();
            page.Render();
            Assert.Empty(page.FindAll(".k-dialog"));

            FileAction(page, "Share", 2).Click();
            // Clicking the overlay behind the dialog also closes it, here opened from the third
            // file.
            page.Find(".k-overlay").Click();
            page.Render();
            Assert.Empty(page.FindAll(".k-dialog"));
        }

        [Fact]
        public void PinLeavesOneMessagePinnedAndUnpinClearsIt()
        {
            var page = Context.Render<Chat>();
            Send(page, "files");

            // Pins the first message, then pinning a file replaces it, so only one pin element
            // exists at a time.
            MenuAction(page, 0, "Pin");
            Assert.StartsWith("Hey Jamie, do you have a minute?", page.Find(".k-chat-pin").TextContent);
            FileAction(page, "Pin", 2).Click();
            Assert.StartsWith("CV.pdf", page.Find(".k-chat-pin").TextContent);

            page.Find(".k-chat-unpin").Click();
            Assert.Empty(page.FindAll(".k-chat-pin"));
        }

        [Fact]
        public void ReplyStoresTheTargetAndShowsItQuoted()
        {
            var page = Context.Render<Chat>();

            // Replies to the second opening message; the sent message then becomes group index 2
            // and carries the quoted text as its reference.
            MenuAction(page, 1, "Reply");
            Send(page, "Hi, a link please");

            Assert.Equal("I can send you the files or a link - which one works best for you?",
                page.FindAll(".k-message-group")[2].QuerySelector(".k-message-reference")!.TextContent);
        }

        [Fact]
        public void CopyPutsTheMessageTextOnTheClipboard()
        {
            var page = Context.Render<Chat>();

            MenuAction(page, 1, "Copy");

            var call = Context.JSInterop.VerifyInvoke("TelerikBlazorStandIn.copyText");
            Assert.Equal("I can send you the files or a link - which one works best for you?", call.Arguments[0]);
        }

        [Fact]
        public async Task SpeechStartsWithThePageSettingsAndAFinalResultFillsTheInput()
        {
            var page = Context.Render<Chat>();

            page.Find(".k-chat-speech-to-text").Click();

            var call = Context.JSInterop.VerifyInvoke("TelerikBlazorStandIn.startSpeechRecognition");
            // Argument 0 is the .NET callback reference, and the rest must match the page's speech
            // settings exactly.
            Assert.Equal(new object[] { "en-US", 3, true }, call.Arguments.Skip(1));
            var callback = (DotNetObjectReference<ChatParts>)call.Arguments[0]!;
            // Callbacks run on the renderer's dispatcher through InvokeAsync. An interim result
            // (false) leaves the input untouched, while a final one (true) writes its transcript
            // in.
            await page.InvokeAsync(() => callback.Value.OnResult(false, new[] { new SpeechRecognitionAlternative { Transcript = "send the" } }));
            // Null means no value attribute was rendered at all.
            Assert.Null(page.Find("input.k-input").GetAttribute("value"));
            await page.InvokeAsync(() => callback.Value.OnResult(true, new[] { new SpeechRecognitionAlternative { Transcript = "send the files" } }));
            Assert.Equal("send the files", page.Find("input.k-input").GetAttribute("value"));
        }

        [Fact]
        public void TypedTextStaysWhenThePageRendersAgain()
        {
            var page = Context.Render<Chat>();

            page.Find("input.k-input").Input("draft");
            // Rendering again must not reset the draft the component holds.
            page.Render();

            Assert.Equal("draft", page.Find("input.k-input").GetAttribute("value"));
        }

        // A test context whose web root is src/wwwroot under the given folder, as the host sets it
        private static BunitContext NewContext(string srcFolder)
        {
            var context = new BunitContext();
            context.JSInterop.Mode = JSRuntimeMode.Loose;
            // Registers an IWebHostEnvironment whose content root is srcFolder, so the page's web
            // root resolves to srcFolder/wwwroot.
            context.Services.AddSingleton(WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = srcFolder }).Environment);
            return context;
        }

        private static string FindSrcFolder()
        {
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            // Climbs parent folders until one holds src/wwwroot. If none does, the walk reaches
            // the root, whose Parent is null, and the next check throws.
            while (!Directory.Exists(Path.Combine(folder.FullName, "src", "wwwroot")))
            {
                folder = folder.Parent!;
            }
            return Path.Combine(folder.FullName, "src");
        }

        private static void Send(IRenderedComponent<Chat> page, string text)
        {
            // Input raises the input event, so the component's bound text is updated before the
            // click.
            page.Find("input.k-input").Input(text);
            page.Find("button.k-chat-send").Click();
        }

        // The action with the given text on the file at the given position
        private static IElement FileAction(IRenderedComponent<Chat> page, string text, int file)
        {
            // Picks the first button in that file's element whose text matches exactly; First
            // throws if none matches.
            return page.FindAll(".k-chat-file")[file].QuerySelectorAll("button").First(b => b.TextContent == text);
        }

        // Right-click on the message at the given position, then the menu entry with the given text
        private static void MenuAction(IRenderedComponent<Chat> page, int message, string text)
        {
            // Dispatches the contextmenu event on that message group, which opens the menu whose
            // entries are searched next.
            page.FindAll(".k-message-group")[message].ContextMenu();
            page.FindAll(".k-context-menu li").First(e => e.TextContent == text).Click();
        }
    }
}
