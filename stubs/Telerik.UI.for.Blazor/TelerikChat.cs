// Stand-in for the component library's chat, which no registry here serves: it shows the messages
// of Data and raises the page's events, with the parameters that src/ passes.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.SvgIcons;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Chat over a list of messages of any type. TextField, ReplyToIdField and FilesField name the
    /// properties to read; Id, AuthorId, AuthorName, AuthorImageUrl, Timestamp, Status and IsPinned
    /// are read by their own names.
    /// </summary>
    public class TelerikChat<TItem> : ComponentBase
    {
        [Parameter] public IEnumerable<TItem>? Data { get; set; }
        [Parameter] public MessageWidthMode MessageWidthMode { get; set; }
        [Parameter] public string? Width { get; set; }
        [Parameter] public string? Height { get; set; }
        // The input shows this value and reports each change through OnInputValueChanged, so the
        // text belongs to the page.
        [Parameter] public string? InputValue { get; set; }
        [Parameter] public EventCallback<string> OnInputValueChanged { get; set; }
        [Parameter] public string? TextField { get; set; }
        [Parameter] public string? ReplyToIdField { get; set; }
        [Parameter] public string? FilesField { get; set; }
        // Messages with this AuthorId are the current user's own.
        [Parameter] public string? AuthorId { get; set; }
        [Parameter] public EventCallback<ChatSendMessageEventArgs> OnSendMessage { get; set; }
        [Parameter] public EventCallback<ChatMessageUnpinEventArgs> OnMessageUnpin { get; set; }
        // The send event carries no files, so no upload is offered.
        [Parameter] public bool EnableFileUpload { get; set; }
        [Parameter] public bool EnableSpeechToText { get; set; }
        [Parameter] public RenderFragment? ChatSettings { get; set; }
        [Parameter] public RenderFragment? ChatFileActions { get; set; }
        [Parameter] public RenderFragment? ChatMessageContextMenuActions { get; set; }
        [Parameter] public RenderFragment<ChatTimestampTemplateContext>? TimestampTemplate { get; set; }

        [Inject]
        private IJSRuntime JS { get; set; } = null!;

        // Settings and actions declared inside the chat
        private ChatParts Parts = null!;
        private DotNetObjectReference<ChatParts>? SpeechCallback;

        // Message whose context menu is open, and where the pointer was
        private string? MenuMessageId;
        private double MenuX, MenuY;

        // Message that the next send replies to
        private string? ReplyMessageId;

        protected override void OnInitialized()
        {
            Parts = new ChatParts(StateHasChanged, OnSpeechResult);
        }

        /// <summary>
        /// Renders again, for changes made inside Data.
        /// </summary>
        public void Refresh()
        {
            StateHasChanged();
        }

        // Chat layout
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var messages = Data?.ToList() ?? new List<TItem>();

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-chat");
            builder.AddAttribute(2, "style", $"width: {Width}; height: {Height};");
            // A click anywhere else closes an open context menu.
            if (MenuMessageId != null)
            {
                builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MenuMessageId = null));
            }

            // The declared parts render nothing; they add themselves to Parts.
            builder.OpenComponent<CascadingValue<ChatParts>>(4);
            builder.AddComponentParameter(5, "Value", Parts);
            builder.AddComponentParameter(6, "IsFixed", true);
            builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(parts =>
            {
                parts.AddContent(8, ChatSettings);
                parts.AddContent(9, ChatFileActions);
                parts.AddContent(10, ChatMessageContextMenuActions);
            }));
            builder.CloseComponent();

            var pinned = messages.FirstOrDefault(m => Read(m, "IsPinned") is true);
            if (pinned != null)
            {
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "k-chat-pin");
                builder.AddContent(13, Summary(pinned));
                builder.OpenElement(14, "button");
                builder.AddAttribute(15, "type", "button");
                builder.AddAttribute(16, "class", "k-chat-unpin");
                builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => OnMessageUnpin.InvokeAsync(new ChatMessageUnpinEventArgs { MessageId = Text(pinned, "Id")! })));
                builder.AddContent(18, "Unpin");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "k-message-list");
            DateTime? day = null;
            foreach (var message in messages)
            {
                // The timestamp template comes before the first message of each calendar day.
                var timestamp = Read(message, "Timestamp") as DateTime? ?? default;
                if (day != timestamp.Date)
                {
                    day = timestamp.Date;
                    builder.OpenElement(21, "div");
                    builder.AddAttribute(22, "class", "k-timestamp");
                    builder.AddContent(23, TimestampTemplate?.Invoke(new ChatTimestampTemplateContext { Timestamp = timestamp }));
                    builder.CloseElement();
                }
                builder.OpenRegion(24);
                RenderMessage(builder, message, messages);
                builder.CloseRegion();
            }
            builder.CloseElement();

            if (MenuMessageId != null)
            {
                RenderContextMenu(builder, messages.FirstOrDefault(m => Text(m, "Id") == MenuMessageId));
            }

            if (ReplyMessageId != null)
            {
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "k-message-reference k-message-reference-receiver");
                builder.AddContent(27, Summary(messages.FirstOrDefault(m => Text(m, "Id") == ReplyMessageId)));
                builder.OpenElement(28, "button");
                builder.AddAttribute(29, "type", "button");
                builder.AddAttribute(30, "class", "k-chat-reply-cancel");
                builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ReplyMessageId = null));
                builder.AddContent(32, "Cancel");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "k-message-box");
            builder.OpenElement(35, "input");
            builder.AddAttribute(36, "class", "k-input");
            builder.AddAttribute(37, "placeholder", "Type a message...");
            builder.AddAttribute(38, "value", InputValue);
            builder.AddAttribute(39, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnInputValueChanged.InvokeAsync(e.Value?.ToString() ?? "")));
            // The renderer takes each typed value as already shown, so a render that follows does not
            // overwrite keys typed since.
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(40, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, e => e.Key == "Enter" ? Send() : Task.CompletedTask));
            builder.CloseElement();
            if (EnableSpeechToText)
            {
                builder.OpenElement(41, "button");
                builder.AddAttribute(42, "type", "button");
                builder.AddAttribute(43, "class", "k-chat-speech-to-text");
                builder.AddAttribute(44, "title", "Speech to text");
                builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StartSpeechToText));
                builder.AddContent(46, "Mic");
                builder.CloseElement();
            }
            builder.OpenElement(47, "button");
            builder.AddAttribute(48, "type", "button");
            builder.AddAttribute(49, "class", "k-chat-send");
            builder.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Send));
            builder.AddContent(51, "Send");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        // One message: avatar, author, quoted message, text, files and status; the user's own are marked
        private void RenderMessage(RenderTreeBuilder builder, TItem message, List<TItem> messages)
        {
            string id = Text(message, "Id")!;
            bool own = Text(message, "AuthorId") == AuthorId;
            string css = "k-message-group" + (own ? " k-message-group-alt" : "")
                + (MessageWidthMode == MessageWidthMode.Full ? " k-message-group-full-width" : "");

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", css);
            builder.AddAttribute(2, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e =>
            {
                MenuMessageId = id;
                MenuX = e.ClientX;
                MenuY = e.ClientY;
            }));
            builder.AddEventPreventDefaultAttribute(3, "oncontextmenu", true);
            builder.OpenElement(4, "img");
            builder.AddAttribute(5, "class", "k-avatar");
            builder.AddAttribute(6, "src", Text(message, "AuthorImageUrl"));
            builder.AddAttribute(7, "alt", "");
            builder.CloseElement();
            builder.OpenElement(8, "p");
            builder.AddAttribute(9, "class", "k-message-group-author");
            builder.AddContent(10, Text(message, "AuthorName"));
            builder.CloseElement();

            string? replyToId = Text(message, ReplyToIdField);
            if (replyToId != null)
            {
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "k-message-reference");
                builder.AddContent(13, Summary(messages.FirstOrDefault(m => Text(m, "Id") == replyToId)));
                builder.CloseElement();
            }

            string? text = Text(message, TextField);
            if (!string.IsNullOrEmpty(text))
            {
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "k-chat-bubble");
                builder.AddContent(16, text);
                builder.CloseElement();
            }

            foreach (var file in Files(message))
            {
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "k-chat-file");
                builder.OpenElement(19, "span");
                builder.AddAttribute(20, "class", "k-file-name");
                builder.AddContent(21, file.Name);
                builder.CloseElement();
                builder.OpenElement(22, "span");
                builder.AddAttribute(23, "class", "k-file-size");
                builder.AddContent(24, FormatSize(file.Size));
                builder.CloseElement();
                foreach (var action in Parts.All.OfType<ChatFileAction>())
                {
                    builder.OpenElement(25, "button");
                    builder.AddAttribute(26, "type", "button");
                    builder.AddAttribute(27, "class", "k-chat-file-action");
                    builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                        () => action.OnClick.InvokeAsync(new ChatFileActionClickEventArgs { MessageId = id, File = file })));
                    SvgIcon.Render(builder, 29, action.Icon);
                    builder.AddContent(30, action.Text);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            builder.OpenElement(31, "span");
            builder.AddAttribute(32, "class", "k-message-status");
            builder.AddContent(33, Text(message, "Status"));
            builder.CloseElement();
            builder.CloseElement();
        }

        // Entries of the open context menu, at the pointer
        private void RenderContextMenu(RenderTreeBuilder builder, TItem? message)
        {
            builder.OpenElement(52, "ul");
            builder.AddAttribute(53, "class", "k-context-menu");
            builder.AddAttribute(54, "style", $"position: fixed; left: {MenuX}px; top: {MenuY}px; z-index: 1000; background: #fff; list-style: none; padding: 4px; border: 1px solid #ccc;");
            foreach (var action in Parts.All.OfType<ChatMessageContextMenuAction>())
            {
                builder.OpenElement(55, "li");
                builder.AddAttribute(56, "class", "k-menu-item");
                builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnMenuAction(action, message)));
                SvgIcon.Render(builder, 58, action.Icon);
                builder.AddContent(59, action.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        // "Reply" and "Copy" act by their names; any action's OnClick gets the message's Id.
        private async Task OnMenuAction(ChatMessageContextMenuAction action, TItem? message)
        {
            string id = MenuMessageId!;
            MenuMessageId = null;
            if (action.Name == "Reply")
            {
                ReplyMessageId = id;
            }
            else if (action.Name == "Copy")
            {
                // The page must define TelerikBlazorStandIn.copyText, or this call throws a
                // JSException. The library ships its own script instead.
                await JS.InvokeVoidAsync("TelerikBlazorStandIn.copyText", message == null ? "" : Text(message, TextField) ?? "");
            }
            await action.OnClick.InvokeAsync(new ChatMessageActionClickEventArgs { MessageId = id });
        }

        // Sends the input's text, then empties the input and leaves reply mode; a blank text is not sent.
        private async Task Send()
        {
            if (string.IsNullOrWhiteSpace(InputValue))
            {
                return;
            }
            var args = new ChatSendMessageEventArgs { Message = InputValue, ReplyMessageId = ReplyMessageId };
            ReplyMessageId = null;
            await OnSendMessage.InvokeAsync(args);
            await OnInputValueChanged.InvokeAsync("");
        }

        // Starts the browser's speech recognition with the declared settings; results come back
        // through Parts.
        private async Task StartSpeechToText()
        {
            var settings = Parts.All.OfType<ChatSpeechToTextButtonSettings>().FirstOrDefault();
            SpeechCallback ??= DotNetObjectReference.Create(Parts);
            // TelerikBlazorStandIn.startSpeechRecognition must also come from the page, and
            // results must come back through the JSInvokable OnResult of this reference.
            await JS.InvokeVoidAsync("TelerikBlazorStandIn.startSpeechRecognition", SpeechCallback,
                settings?.Lang ?? "", settings?.MaxAlternatives ?? 1, settings?.InterimResults ?? false);
        }

        // Every result goes to OnResult; a final one's first transcript goes into the input.
        private async Task OnSpeechResult(bool isFinal, SpeechRecognitionAlternative[] alternatives)
        {
            var settings = Parts.All.OfType<ChatSpeechToTextButtonSettings>().FirstOrDefault();
            if (settings != null)
            {
                await settings.OnResult.InvokeAsync(new SpeechToTextButtonResultEventArgs { IsFinal = isFinal, Alternatives = alternatives });
            }
            if (isFinal && alternatives.Length > 0)
            {
                await OnInputValueChanged.InvokeAsync(alternatives[0].Transcript);
            }
        }

        // Property of a message by name; a missing name or property reads null
        private static object? Read(TItem message, string? property)
        {
            return property == null ? null : typeof(TItem).GetProperty(property)?.GetValue(message);
        }

        private static string? Text(TItem message, string? property)
        {
            return Read(message, property)?.ToString();
        }

        private IEnumerable<FileSelectFileInfo> Files(TItem message)
        {
            return Read(message, FilesField) as IEnumerable<FileSelectFileInfo> ?? Enumerable.Empty<FileSelectFileInfo>();
        }

        // A message's text, or its file names when it has none, for the pinned bar and quotes
        private string Summary(TItem? message)
        {
            if (message == null)
            {
                return "";
            }
            string? text = Text(message, TextField);
            return string.IsNullOrEmpty(text) ? string.Join(", ", Files(message).Select(f => f.Name)) : text;
        }

        // Size in B, KB or MB
        private static string FormatSize(long size)
        {
            return size < 1024 ? $"{size} B"
                : size < 1024 * 1024 ? $"{size / 1024.0:0.##} KB"
                : $"{size / (1024.0 * 1024):0.##} MB";
        }
    }
}
