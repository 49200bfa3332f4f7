/*
 * Renders a routable chat page whose conversation lives in one in-memory list, which the Telerik
 * chat receives as its Data. Each message the local user sends is appended to that list together
 * with scripted replies chosen by keywords, and the chat is then refreshed. File actions on
 * attachments can download a file from the chat-files folder under the web root, pin the message
 * or open a share dialog. A download reads the file, base64-encodes it and hands it to a browser
 * function that the page itself emits as a script block at the end of every render.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.SvgIcons;

namespace TelerikBlazorApp2UPDATEDEXT.Components
{
    /// <summary>
    /// Routable at /Chat; the markup is built by hand in BuildRenderTree, and every handler below
    /// is wired to the chat or the dialog there.
    /// </summary>
    [Route("/Chat")]
    public class Chat : ComponentBase, IDisposable
    {
        // Show dialog window (for sharing)
        bool ShowShareDialog { get; set; } = false;

        // Messages shown in the chat
        List<ChatMessage> ChatConversation = new List<ChatMessage>()
        {
            new ChatMessage()
            {
                // Seed messages use Ids "1" and "2" and author "1", the other participant; the
                // local user is author "2", as set on the chat's AuthorId parameter.
                Id = "1",
                AuthorId = "1",
                AuthorName = "John Smith",
                AuthorImageUrl = "images/chat/avatar-dog.jpg",
                Content = "Hey Jamie, do you have a minute? I've been working on my job application documents and could use a second opinion. Mind taking a look and telling me what you think?",
                Status = "Seen",
                Timestamp = new DateTime(2023, 10, 1, 12, 0, 0)
            },
            new ChatMessage()
            {
                Id = "2",
                AuthorId = "1",
                AuthorName = "John Smith",
                AuthorImageUrl = "images/chat/avatar-dog.jpg",
                Content = "I can send you the files or a link - which one works best for you?",
                Status = "Seen",
                Timestamp = new DateTime(2023, 10, 1, 12, 5, 0)
            }
        };

        // For image links
        private const string FirstUserImage = "images/chat/avatar-jamie.jpg";
        /// <summary>
        /// Same avatar as the seed messages, so scripted replies look like they come from the same
        /// participant.
        /// </summary>
        private const string SecondUserImage = "images/chat/avatar-dog.jpg";

        // Page styles rendered before the chat
        private const string ChatStyles =
            "<style>\r\n\r\n" +
            "    .k-message-group-full-width .k-chat-file {\r\n" +
            "        width: 100%;\r\n" +
            "    }\r\n\r\n" +
            "    .k-chat-send {\r\n" +
            "        border-radius: 9999px;\r\n" +
            "    }\r\n\r\n" +
            "    .k-chat {\r\n" +
            "        height: 100% !important;\r\n" +
            "        width: 100% !important;\r\n" +
            "    }\r\n\r\n" +
            "</style>\r\n\r\n";

        // Script that saves a base64 payload as a file in the browser
        private const string DownloadScript =
            "<script>\r\n" +
            "    window.downloadFileFromBytes = (base64Data, filename, mimeType) => {\r\n" +
            "        try {\r\n" +
            "            const byteCharacters = atob(base64Data);\r\n" +
            "            const byteNumbers = new Array(byteCharacters.length);\r\n" +
            "            for (let i = 0; i < byteCharacters.length; i++) {\r\n" +
            "                byteNumbers[i] = byteCharacters.charCodeAt(i);\r\n" +
            "            }\r\n" +
            "            const byteArray = new Uint8Array(byteNumbers);\r\n" +
            "            const blob = new Blob([byteArray], { type: mimeType });\r\n" +
            "            const objectUrl = URL.createObjectURL(blob);\r\n" +
            "            const a = document.createElement('a');\r\n\r\n" +
            "            a.href = objectUrl;\r\n" +
            "            a.download = filename;\r\n" +
            "            a.style.display = 'none';\r\n" +
            "            document.body.appendChild(a);\r\n" +
            "            a.click();\r\n" +
            "            document.body.removeChild(a);\r\n\r\n" +
            "            URL.revokeObjectURL(objectUrl);\r\n" +
            "        } catch (error) {\r\n" +
            "            console.error('Error downloading file:', error);\r\n" +
            "        }\r\n" +
            "    };\r\n" +
            "</script>";

        // Icons of the share dialog buttons, in display order
        private static readonly object[] ShareIcons =
        {
            SvgIcon.Facebook,
            SvgIcon.Envelope,
            SvgIcon.XLogo,
            SvgIcon.Linkedin,
            SvgIcon.Google,
            SvgIcon.Instagram,
            SvgIcon.Whatsapp
        };

        // For file download towards wwwroot.
        [Inject]
        private Microsoft.AspNetCore.Hosting.IWebHostEnvironment Environment { get; set; } = null!;

        /// <summary>
        /// Used only to call window.downloadFileFromBytes, which exists in the browser because
        /// DownloadScript is rendered into the page.
        /// </summary>
        [Inject]
        private Microsoft.JSInterop.IJSRuntime JS { get; set; } = null!;

        // Message format bound to the chat component
        public class ChatMessage
        {
            /// <summary>
            /// Matched against MessageId from the chat's event args to find the message to pin or
            /// unpin; new messages get Guid strings, so they never collide with the seeds.
            /// </summary>
            public string Id { get; set; } = null!;
            public string AuthorId { get; set; } = null!;
            public string AuthorName { get; set; } = null!;
            public string AuthorImageUrl { get; set; } = null!;
            /// <summary>
            /// Mapped to the chat's TextField, so this is the text the chat displays.
            /// </summary>
            public string Content { get; set; } = null!;
            /// <summary>
            /// Mapped through ReplyToIdField; holds the Id of the message being answered, taken
            /// from the send event.
            /// </summary>
            public string MessageToReplyId { get; set; } = null!;
            public string Status { get; set; } = null!;
            public bool IsDeleted { get; set; } = false;
            /// <summary>
            /// The two pin handlers clear this flag on every message before setting it on one, so
            /// at most one message is pinned at a time.
            /// </summary>
            public bool IsPinned { get; set; } = false;
            /// <summary>
            /// MinValue is only a default; every message created in this class sets its own time.
            /// </summary>
            public DateTime Timestamp { get; set; } = DateTime.MinValue;
            public List<string> SuggestedActions { get; set; }
            /// <summary>
            /// Mapped through FilesField; defaults to an empty list so messages without files still
            /// enumerate safely.
            /// </summary>
            public IEnumerable<Telerik.Blazor.Components.FileSelectFileInfo> Attachments { get; set; } = new List<Telerik.Blazor.Components.FileSelectFileInfo>();
        }
        /// <summary>
        /// Filled by the reference capture after the first render; until then RefreshChat has
        /// nothing to call.
        /// </summary>
        TelerikChat<ChatMessage>? ChatRef;
        TelerikDialog ShareDialogRef;
        /// <summary>
        /// Holds the chat's input text; InputValue sends it down and OnInputValueChanged writes it
        /// back, so the typed text survives re-renders.
        /// </summary>
        string ChatInputValue { get; set; }

        // Page layout
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The style block comes first so its rules target the chat elements rendered after it.
            builder.AddMarkupContent(0, ChatStyles);

            // Sequence numbers are fixed literals so Blazor's diff can match frames across
            // renders; the jumps after 16, 22, 26 and 41 leave room for the numbers used inside
            // the fragment methods.
            builder.OpenComponent<TelerikChat<ChatMessage>>(1);
            // The same list instance is passed on each render, so handlers that add to it only
            // need a refresh for the new messages to appear.
            builder.AddComponentParameter(2, "Data", ChatConversation);
            builder.AddComponentParameter(3, "MessageWidthMode", MessageWidthMode.Full);
            builder.AddComponentParameter(4, "Height", "100%");
            builder.AddComponentParameter(5, "Width", "100%");
            builder.AddComponentParameter(6, "InputValue", ChatInputValue);
            builder.AddComponentParameter(7, "TextField", "Content");
            builder.AddComponentParameter(8, "ReplyToIdField", "MessageToReplyId");
            builder.AddComponentParameter(9, "FilesField", "Attachments");
            builder.AddComponentParameter(10, "OnMessageUnpin", EventCallback.Factory.Create<ChatMessageUnpinEventArgs>(this, OnUnpin));
            builder.AddComponentParameter(11, "OnInputValueChanged", EventCallback.Factory.Create<string>(this, OnChatInputValueChange));
            builder.AddComponentParameter(12, "EnableFileUpload", true);
            builder.AddComponentParameter(13, "EnableSpeechToText", true);
            // Every send goes through OnSendMessage, which builds the message, appends replies and
            // refreshes.
            builder.AddComponentParameter(14, "OnSendMessage", EventCallback.Factory.Create<ChatSendMessageEventArgs>(this, args => OnSendMessage(args, "1")));
            // Messages whose AuthorId equals "2" count as the local user's; OnSendMessage stamps
            // that value on every sent message.
            builder.AddComponentParameter(15, "AuthorId", "2");
            builder.AddComponentParameter(16, "ChatSettings", new RenderFragment(RenderSpeechToTextSettings));
            builder.AddComponentParameter(22, "TimestampTemplate", new RenderFragment<ChatTimestampTemplateContext>(RenderTimestamp));
            builder.AddComponentParameter(26, "ChatFileActions", new RenderFragment(RenderFileActions));
            builder.AddComponentParameter(41, "ChatMessageContextMenuActions", new RenderFragment(RenderMessageActions));
            builder.AddComponentReferenceCapture(56, value => ChatRef = (TelerikChat<ChatMessage>)value);
            builder.CloseComponent();

            builder.AddMarkupContent(57, "\r\n\r\n");

            builder.OpenComponent<TelerikDialog>(58);
            builder.AddComponentParameter(59, "Width", "346px");
            builder.AddComponentParameter(60, "Height", "133px");
            builder.AddComponentParameter(61, "Title", "Share attachment");
            builder.AddComponentParameter(62, "ShowCloseButton", true);
            builder.AddComponentParameter(63, "CloseOnOverlayClick", true);
            // Visible reads ShowShareDialog and VisibleChanged writes it back, so closing the
            // dialog with the close button or an overlay click resets the flag.
            builder.AddComponentParameter(64, "Visible", ShowShareDialog);
            builder.AddComponentParameter(65, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => ShowShareDialog = value));
            builder.AddComponentParameter(66, "DialogContent", new RenderFragment(RenderShareButtons));
            builder.AddComponentReferenceCapture(110, value => ShareDialogRef = (TelerikDialog)value);
            builder.CloseComponent();

            builder.AddMarkupContent(111, "\r\n\r\n");
            // Emitted last on every render, so the download function is defined before any
            // attachment button can be clicked.
            builder.AddMarkupContent(112, DownloadScript);
        }

        // Speech to text settings of the chat input
        private void RenderSpeechToTextSettings(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ChatSpeechToTextButtonSettings>(17);
            builder.AddComponentParameter(18, "Lang", "en-US");
            // Asks the recognizer for up to three alternative transcripts for each result.
            builder.AddComponentParameter(19, "MaxAlternatives", 3);
            builder.AddComponentParameter(20, "InterimResults", true);
            // With InterimResults on, partial results reach OnSpeechResult as well, and it filters
            // them out.
            builder.AddComponentParameter(21, "OnResult", EventCallback.Factory.Create<SpeechToTextButtonResultEventArgs>(this, OnSpeechResult));
            builder.CloseComponent();
        }

        // Message timestamp as a long date
        private RenderFragment RenderTimestamp(ChatTimestampTemplateContext context) => builder =>
        {
            builder.OpenElement(23, "span");
            builder.AddAttribute(24, "style", "font-size: 12px; color: #596169;");
            // Writes the weekday and month names in full, the day without a leading zero and a
            // four-digit year, using the current culture's names.
            builder.AddContent(25, context.Timestamp.ToString("dddd, MMMM d, yyyy"));
            builder.CloseElement();
        };

        // Download, share and pin actions on attachments
        private void RenderFileActions(RenderTreeBuilder builder)
        {
            // Each ChatFileAction passes the clicked file and its message Id to its handler
            // through ChatFileActionClickEventArgs.
            builder.OpenComponent<ChatFileAction>(27);
            builder.AddComponentParameter(28, "Icon", SvgIcon.Download);
            builder.AddComponentParameter(29, "Text", "Download");
            builder.AddComponentParameter(30, "OnClick", EventCallback.Factory.Create<ChatFileActionClickEventArgs>(this, OnDirectFileDownload));
            builder.CloseComponent();
            builder.AddMarkupContent(31, "\r\n        ");
            builder.OpenComponent<ChatFileAction>(32);
            builder.AddComponentParameter(33, "Icon", SvgIcon.Share);
            builder.AddComponentParameter(34, "Text", "Share");
            builder.AddComponentParameter(35, "OnClick", EventCallback.Factory.Create<ChatFileActionClickEventArgs>(this, OnShareFile));
            builder.CloseComponent();
            builder.AddMarkupContent(36, "\r\n        ");
            builder.OpenComponent<ChatFileAction>(37);
            builder.AddComponentParameter(38, "Icon", SvgIcon.Pin);
            // Pinning from a file action uses the owning message's Id, so it pins the whole
            // message rather than the file.
            builder.AddComponentParameter(39, "OnClick", EventCallback.Factory.Create<ChatFileActionClickEventArgs>(this, FileActionPinMessage));
            builder.AddComponentParameter(40, "Text", "Pin");
            builder.CloseComponent();
        }

        // Reply, copy and pin entries of the message context menu
        private void RenderMessageActions(RenderTreeBuilder builder)
        {
            // Reply and Copy have only a Name and no OnClick here; only the Pin entry is wired to
            // a handler in this class.
            builder.OpenComponent<ChatMessageContextMenuAction>(42);
            builder.AddComponentParameter(43, "Name", "Reply");
            builder.AddComponentParameter(44, "Icon", SvgIcon.Undo);
            builder.AddComponentParameter(45, "Text", "Reply");
            builder.CloseComponent();
            builder.AddMarkupContent(46, "\r\n        ");
            builder.OpenComponent<ChatMessageContextMenuAction>(47);
            builder.AddComponentParameter(48, "Name", "Copy");
            builder.AddComponentParameter(49, "Icon", SvgIcon.Copy);
            builder.AddComponentParameter(50, "Text", "Copy");
            builder.CloseComponent();
            builder.AddMarkupContent(51, "\r\n        ");
            builder.OpenComponent<ChatMessageContextMenuAction>(52);
            builder.AddComponentParameter(53, "Icon", SvgIcon.Pin);
            // Pin calls PinMessage with the clicked message's Id.
            builder.AddComponentParameter(54, "OnClick", EventCallback.Factory.Create<ChatMessageActionClickEventArgs>(this, PinMessage));
            builder.AddComponentParameter(55, "Text", "Pin");
            builder.CloseComponent();
        }

        // Row of flat buttons in the share dialog
        private static void RenderShareButtons(RenderTreeBuilder builder)
        {
            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "style", "display: flex; justify-content: center; gap: 8px; padding: 10px 0;");
            // Sequence numbers inside the loop repeat on every pass, which Blazor accepts for loop
            // bodies; with seven icons this yields seven buttons and six separators.
            for (int i = 0; i < ShareIcons.Length; i++)
            {
                // The separator goes only between buttons, never before the first one.
                if (i > 0)
                {
                    builder.AddMarkupContent(74, "\r\n            ");
                }
                builder.OpenComponent<TelerikButton>(69);
                builder.AddComponentParameter(70, "Icon", ShareIcons[i]);
                builder.AddComponentParameter(71, "ButtonType", ButtonType.Button);
                builder.AddComponentParameter(72, "FillMode", "flat");
                builder.AddComponentParameter(73, "Size", "md");
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        // Pin and unpin
        private void OnUnpin(Telerik.Blazor.Components.ChatMessageUnpinEventArgs args)
        {
            // Looks up the message by Id; if no message matches, only a console line is written
            // and nothing changes.
            var messageToChange = ChatConversation.FirstOrDefault(x => x.Id == args.MessageId);
            if (messageToChange != null)
            {
                messageToChange.IsPinned = false;
            }
            else
            {
                Console.WriteLine($"Message with ID {args.MessageId} not found.");
            }
        }

        private void PinMessage(Telerik.Blazor.Components.ChatMessageActionClickEventArgs args)
        {
            var messageToPin = ChatConversation.FirstOrDefault(m => m.Id == args.MessageId);
            if (messageToPin != null)
            {
                // Clearing every flag first is what keeps a single pinned message when another one
                // was pinned before.
                ChatConversation.ForEach(m => m.IsPinned = false);

                messageToPin.IsPinned = true;
            }
        }

        private void FileActionPinMessage(Telerik.Blazor.Components.ChatFileActionClickEventArgs args)
        {
            var messageToPin = ChatConversation.FirstOrDefault(m => m.Id == args.MessageId);
            if (messageToPin != null)
            {
                ChatConversation.ForEach(m => m.IsPinned = false);

                messageToPin.IsPinned = true;
            }
            else
            {
                // File may be null in the args, so the null-conditional keeps this log line from
                // throwing.
                Console.WriteLine($"Message with ID {args.MessageId} not found for file {args.File?.Name}.");
            }
        }

        // Share
        void OnShareFile(Telerik.Blazor.Components.ChatFileActionClickEventArgs args)
        {
            // Only flips the flag; the dialog's Visible parameter picks it up on the re-render
            // that follows the event callback.
            ShowShareDialog = true;
        }

        // Download
        private async Task OnDirectFileDownload(Telerik.Blazor.Components.ChatFileActionClickEventArgs args)
        {
            try
            {
                // GetFullPath makes the base folder absolute and normalized, so it can be compared
                // with the file path below.
                string baseFolder = Path.GetFullPath(Path.Combine(this.Environment.WebRootPath, "chat-files"));
                // GetFullPath collapses ".." segments in the file name, so a name such as
                // "../x.txt" resolves to a path beside chat-files rather than inside it.
                string filePath = Path.GetFullPath(Path.Combine(baseFolder, args.File.Name));

                // The file is read only when its resolved path stays under chat-files and the file
                // exists; otherwise only the path is logged.
                if (IsInsideFolder(filePath, baseFolder) && File.Exists(filePath))
                {
                    // Read the file content
                    byte[] fileBytes = await File.ReadAllBytesAsync(filePath);

                    // Convert byte array to base64 string to pass it into the js function that downloads it without navigating to a new url
                    string base64String = Convert.ToBase64String(fileBytes);

                    // Determine MIME type based on file extension
                    string mimeType = GetMimeType(args.File.Extension);

                    // Call JavaScript function to download the file using bytes
                    await JS.InvokeVoidAsync("downloadFileFromBytes", base64String, args.File.Name, mimeType);
                }
                else
                {
                    Console.WriteLine($"File not found: {filePath}");
                }
            }
            catch (Exception ex)
            {
                // Any failure in resolving, reading or the JS call ends up here and is only
                // logged; nothing is shown to the user.
                Console.WriteLine($"Error downloading file {args.File.Name}: {ex.Message}");
            }
        }
        // Whether a full path lies within the given full folder path
        private static bool IsInsideFolder(string path, string folder)
        {
            // Example: with folder /w/chat-files, the path /w/chat-files/CV.pdf gives "CV.pdf",
            // which passes, and /w/x.txt gives "../x.txt", which fails. A path on another root
            // comes back rooted and also fails, while the folder itself gives "." and passes.
            string relative = Path.GetRelativePath(folder, path);
            return relative != ".."
                && !relative.StartsWith(".." + Path.DirectorySeparatorChar)
                && !relative.StartsWith(".." + Path.AltDirectorySeparatorChar)
                && !Path.IsPathRooted(relative);
        }

        // MIME type by file extension, else a generic binary type
        private string GetMimeType(string extension)
        {
            // The match expects the leading dot and ignores case, so ".PDF" maps to
            // application/pdf, while "pdf" without the dot falls through to
            // application/octet-stream.
            return extension.ToLower() switch
            {
                ".pdf" => "application/pdf",
                ".docx" => "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
                ".doc" => "application/msword",
                ".xlsx" => "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                ".xls" => "application/vnd.ms-excel",
                ".txt" => "text/plain",
                ".jpg" or ".jpeg" => "image/jpeg",
                ".png" => "image/png",
                ".gif" => "image/gif",
                _ => "application/octet-stream"
            };
        }

        // For the actual chat functionality
        private void OnSendMessage(Telerik.Blazor.Components.ChatSendMessageEventArgs args, string authorId)
        {
            // The message carries AuthorId "2", the chat's own author, so it shows as the local
            // user's; the authorId argument is not read here.
            var newMessage = new ChatMessage
            {
                Id = Guid.NewGuid().ToString(),
                AuthorName = "Jamie",
                AuthorId = "2",
                AuthorImageUrl = FirstUserImage,
                Content = args.Message,
                MessageToReplyId = args.ReplyMessageId,
                Status = "Sent",
                Timestamp = DateTime.Now
            };

            // The user's message is added before the scripted replies, so it always comes before
            // them in the list.
            ChatConversation.Add(newMessage);

            // A null message becomes an empty string, which matches no keyword and leads to the
            // default prompt.
            string lowerMsg = args.Message?.ToLowerInvariant() ?? "";

            // The file check comes first, so a message containing both "file" and "link" gets the
            // files flow.
            if (lowerMsg.Contains("files") || lowerMsg.Contains("file"))
            {
                LoadFilesConversationFlow();
            }
            else if (lowerMsg.Contains("link"))
            {
                LoadLinkConversationFlow();
            }
            else
            {
                LoadDefaultPromptFlow();
            }

            // One refresh after all additions redraws the user's message together with the
            // replies.
            RefreshChat();
        }

        /// <summary>
        /// Adds four replies from author "1": a short note, a message with two PDF attachments, an
        /// apology, and a message with the CV attachment.
        /// </summary>
        private void LoadFilesConversationFlow()
        {
            // Scripted replies get Guid Ids, so each file or link message adds messages with Ids
            // of their own.
            ChatConversation.Add(new ChatMessage
            {
                Id = Guid.NewGuid().ToString(),
                AuthorId = "1",
                AuthorName = "John Smith",
                AuthorImageUrl = SecondUserImage,
                Content = "Cool, I'll send them now. Thanks",
                Status = "Seen",
                Timestamp = new DateTime(2023, 10, 1, 12, 30, 0)
            });
            // Content is empty, so this message shows only its attachments; their names are the
            // ones OnDirectFileDownload later looks up in chat-files.
            ChatConversation.Add(new ChatMessage
            {
                Id = Guid.NewGuid().ToString(),
                AuthorId = "1",
                AuthorName = "John Smith",
                AuthorImageUrl = SecondUserImage,
                Content = "",
                Status = "Seen",
                Timestamp = new DateTime(2023, 10, 1, 12, 32, 0),
                Attachments = new List<Telerik.Blazor.Components.FileSelectFileInfo>
                {
                    new Telerik.Blazor.Components.FileSelectFileInfo
                    {
                        // The attachment Ids are fixed strings, so sending "file" again adds
                        // attachments with the same Ids as before.
                        Id = "portfolio",
                        Name = "Portfolio.pdf",
                        Size = GetFileSize("Portfolio.pdf"),
                        Extension = ".pdf"
                    },
                    new Telerik.Blazor.Components.FileSelectFileInfo
                    {
                        Id = "letter",
                        Name = "Cover_Letter.pdf",
                        Size = GetFileSize("Cover_Letter.pdf"),
                        Extension = ".pdf"
                    }
                }
            });
            // Fixed timestamps keep these replies in scripted order whatever the current time is.
            ChatConversation.Add(new ChatMessage
            {
                Id = Guid.NewGuid().ToString(),
                AuthorId = "1",
                AuthorName = "John Smith",
                AuthorImageUrl = SecondUserImage,
                Content = "Sorry, I forgot to upload my CV",
                Status = "Seen",
                Timestamp = new DateTime(2023, 10, 1, 12, 33, 0)
            });
            ChatConversation.Add(new ChatMessage
            {
                Id = Guid.NewGuid().ToString(),
                AuthorId = "1",
                AuthorName = "John Smith",
                AuthorImageUrl = SecondUserImage,
                Content = "",
                Status = "Seen",
                Timestamp = new DateTime(2023, 10, 1, 12, 34, 0),
                Attachments = new List<Telerik.Blazor.Components.FileSelectFileInfo>
                {
                    new Telerik.Blazor.Components.FileSelectFileInfo
                    {
                        Id = "cv",
                        Name = "CV.pdf",
                        Size = GetFileSize("CV.pdf"),
                        Extension = ".pdf"
                    }
                }
            });
        }

        /// <summary>
        /// Adds a single reply from author "1" whose text contains a link.
        /// </summary>
        private void LoadLinkConversationFlow()
        {
            ChatConversation.Add(new ChatMessage
            {
                Id = Guid.NewGuid().ToString(),
                AuthorId = "1",
                AuthorName = "John Smith",
                AuthorImageUrl = SecondUserImage,
                Content = "Here you go, mate https://portfolio.example/sample_user/ \n Let me know if you have any problem opening it.",
                Status = "Seen",
                Timestamp = new DateTime(2023, 10, 1, 12, 30, 0)
            });
        }

        /// <summary>
        /// Reached for any message without "file" or "link"; it asks the user to pick one, using
        /// the current time.
        /// </summary>
        private void LoadDefaultPromptFlow()
        {
            ChatConversation.Add(new ChatMessage
            {
                Id = Guid.NewGuid().ToString(),
                AuthorId = "1",
                AuthorName = "John Smith",
                AuthorImageUrl = SecondUserImage,
                Content = "Please choose between 'files' or 'link' - which option works best for you?",
                Status = "Sent",
                Timestamp = DateTime.Now
            });
        }

        /// <summary>
        /// Makes the chat redraw after the bound list has been changed in place.
        /// </summary>
        private void RefreshChat()
        {
            // ChatRef stays null until the reference capture runs on the first render, so an early
            // call does nothing.
            ChatRef?.Refresh();
        }

        /// <summary>
        /// Called on each change of the input text; the stored value goes back to the chat through
        /// InputValue on the next render.
        /// </summary>
        private void OnChatInputValueChange(string value)
        {
            ChatInputValue = value;
        }

        // Get file size in bytes
        private long GetFileSize(string fileName)
        {
            // Any exception while building the path or reading the file size is logged and falls
            // through to the fallback size.
            try
            {
                // No folder check is done here because every caller passes one of the fixed
                // attachment names in this class.
                string filePath = Path.Combine(Environment.WebRootPath, "chat-files", fileName);
                if (File.Exists(filePath))
                {
                    return new FileInfo(filePath).Length;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error getting file size for {fileName}: {ex.Message}");
            }
            // Returned when the file is missing or its size could not be read, so, for example, a
            // missing CV.pdf shows as 2000000 bytes.
            return 2000000;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Acts only on final results that carry at least one alternative; the interim results
        /// enabled in the settings are skipped.
        /// </summary>
        private async Task OnSpeechResult(Telerik.Blazor.Components.SpeechToTextButtonResultEventArgs args)
        {
            if (args.IsFinal && args.Alternatives?.Any() == true)
            {
                // The first alternative is taken as the transcript.
                var transcript = args.Alternatives.First().Transcript;
            }
        }
    }
}
