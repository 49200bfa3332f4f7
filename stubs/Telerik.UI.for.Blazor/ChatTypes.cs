// Stand-in for the component library's chat types, which no registry here serves: the event
// arguments, file info and settings that src/ uses, and the list through which a chat learns the
// actions declared inside it.
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Telerik.SvgIcons;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Full lets messages take the whole width of the chat.
    /// </summary>
    public enum MessageWidthMode
    {
        Full
    }

    public class FileSelectFileInfo
    {
        public string Id { get; set; } = null!;
        public string Name { get; set; } = null!;
        public long Size { get; set; }
        /// <summary>
        /// With its leading dot, such as ".pdf".
        /// </summary>
        public string Extension { get; set; } = null!;
    }

    public class ChatSendMessageEventArgs
    {
        public string Message { get; set; } = null!;
        /// <summary>
        /// Id of the message replied to, or null when the message is no reply.
        /// </summary>
        public string? ReplyMessageId { get; set; }
    }

    public class ChatMessageUnpinEventArgs
    {
        public string MessageId { get; set; } = null!;
    }

    public class ChatMessageActionClickEventArgs
    {
        public string MessageId { get; set; } = null!;
    }

    public class ChatFileActionClickEventArgs
    {
        public string MessageId { get; set; } = null!;
        public FileSelectFileInfo File { get; set; } = null!;
    }

    public class ChatTimestampTemplateContext
    {
        public DateTime Timestamp { get; set; }
    }

    /// <summary>
    /// One recognition result; interim results come before the final one.
    /// </summary>
    public class SpeechToTextButtonResultEventArgs
    {
        public bool IsFinal { get; set; }
        public IEnumerable<SpeechRecognitionAlternative> Alternatives { get; set; } = null!;
    }

    /// <summary>
    /// One of the transcripts the browser offers for a result, best first.
    /// </summary>
    public class SpeechRecognitionAlternative
    {
        public string Transcript { get; set; } = null!;
    }

    // The three parts below are declared inside a chat, render nothing and hand themselves to the
    // chat that holds them through the cascaded ChatParts.

    /// <summary>
    /// Settings of the chat's microphone button, declared inside ChatSettings.
    /// </summary>
    public class ChatSpeechToTextButtonSettings : ComponentBase
    {
        [Parameter] public string? Lang { get; set; }
        [Parameter] public int MaxAlternatives { get; set; } = 1;
        [Parameter] public bool InterimResults { get; set; }
        [Parameter] public EventCallback<SpeechToTextButtonResultEventArgs> OnResult { get; set; }

        [CascadingParameter] internal ChatParts? Parts { get; set; }

        protected override void OnInitialized()
        {
            Parts?.Add(this);
        }
    }

    /// <summary>
    /// Button shown with every file of every message.
    /// </summary>
    public class ChatFileAction : ComponentBase
    {
        [Parameter] public SvgIcon? Icon { get; set; }
        [Parameter] public string? Text { get; set; }
        [Parameter] public EventCallback<ChatFileActionClickEventArgs> OnClick { get; set; }

        [CascadingParameter] internal ChatParts? Parts { get; set; }

        protected override void OnInitialized()
        {
            Parts?.Add(this);
        }
    }

    /// <summary>
    /// Entry of a message's context menu. The names "Reply" and "Copy" also reply to the message
    /// and copy its text.
    /// </summary>
    public class ChatMessageContextMenuAction : ComponentBase
    {
        [Parameter] public string? Name { get; set; }
        [Parameter] public SvgIcon? Icon { get; set; }
        [Parameter] public string? Text { get; set; }
        [Parameter] public EventCallback<ChatMessageActionClickEventArgs> OnClick { get; set; }

        [CascadingParameter] internal ChatParts? Parts { get; set; }

        protected override void OnInitialized()
        {
            Parts?.Add(this);
        }
    }

    /// <summary>
    /// The parts declared inside one chat, in order, cascaded to them by the chat. The browser's
    /// speech results come back here.
    /// </summary>
    internal class ChatParts
    {
        public List<ComponentBase> All { get; } = new List<ComponentBase>();

        // Renders the chat again, and hands it a speech result
        private readonly Action Changed;
        private readonly Func<bool, SpeechRecognitionAlternative[], Task> SpeechResult;

        public ChatParts(Action changed, Func<bool, SpeechRecognitionAlternative[], Task> speechResult)
        {
            Changed = changed;
            SpeechResult = speechResult;
        }

        public void Add(ComponentBase part)
        {
            All.Add(part);
            Changed();
        }

        [JSInvokable]
        public Task OnResult(bool isFinal, SpeechRecognitionAlternative[] alternatives)
        {
            return SpeechResult(isFinal, alternatives);
        }
    }
}
