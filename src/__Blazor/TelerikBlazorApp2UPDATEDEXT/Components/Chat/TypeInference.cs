/*
 * Builds a TelerikChat into a render tree through a generic helper, so the chat's item type TItem
 * is inferred from the Data sequence instead of being written out. The caller passes a sequence
 * number beside each value; the helper opens the component, sets each value as a named parameter,
 * registers a callback that receives the component instance, and closes the component.
 */
using Telerik.Blazor.Components;
using Telerik.Blazor;

namespace __Blazor.TelerikBlazorApp2UPDATEDEXT.Components.Chat
{
internal static class TypeInference
{
/// <summary>
/// Parameters come in pairs of sequence number and value; the value order fixed here decides which
/// parameter name each one is stored under.
/// </summary>
public static void CreateTelerikChat_0<TItem>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Collections.Generic.IEnumerable<TItem> __arg0, int __seq1, Telerik.Blazor.Components.MessageWidthMode __arg1, int __seq2, System.String __arg2, int __seq3, System.String __arg3, int __seq4, System.String __arg4, int __seq5, System.String __arg5, int __seq6, System.String __arg6, int __seq7, System.String __arg7, int __seq8, Microsoft.AspNetCore.Components.EventCallback<Telerik.Blazor.Components.ChatMessageUnpinEventArgs> __arg8, int __seq9, Microsoft.AspNetCore.Components.EventCallback<System.String> __arg9, int __seq10, System.Boolean __arg10, int __seq11, System.Boolean __arg11, int __seq12, Microsoft.AspNetCore.Components.EventCallback<Telerik.Blazor.Components.ChatSendMessageEventArgs> __arg12, int __seq13, System.String __arg13, int __seq14, Microsoft.AspNetCore.Components.RenderFragment __arg14, int __seq15, Microsoft.AspNetCore.Components.RenderFragment<Telerik.Blazor.Components.ChatTimestampTemplateContext> __arg15, int __seq16, Microsoft.AspNetCore.Components.RenderFragment __arg16, int __seq17, Microsoft.AspNetCore.Components.RenderFragment __arg17, int __seq18, global::System.Action<global::Telerik.Blazor.Components.TelerikChat<TItem>> __arg18)
{
__builder.OpenComponent<Telerik.Blazor.Components.TelerikChat<TItem>>(seq);
// Each name string must match a parameter the chat component declares, or setting parameters fails
// at runtime.
__builder.AddComponentParameter(__seq0, "Data", __arg0);
__builder.AddComponentParameter(__seq1, "MessageWidthMode", __arg1);
__builder.AddComponentParameter(__seq2, "Width", __arg2);
__builder.AddComponentParameter(__seq3, "Height", __arg3);
__builder.AddComponentParameter(__seq4, "InputValue", __arg4);
__builder.AddComponentParameter(__seq5, "TextField", __arg5);
__builder.AddComponentParameter(__seq6, "ReplyToIdField", __arg6);
__builder.AddComponentParameter(__seq7, "FilesField", __arg7);
__builder.AddComponentParameter(__seq8, "OnMessageUnpin", __arg8);
__builder.AddComponentParameter(__seq9, "OnInputValueChanged", __arg9);
__builder.AddComponentParameter(__seq10, "EnableSpeechToText", __arg10);
__builder.AddComponentParameter(__seq11, "EnableFileUpload", __arg11);
__builder.AddComponentParameter(__seq12, "OnSendMessage", __arg12);
__builder.AddComponentParameter(__seq13, "AuthorId", __arg13);
__builder.AddComponentParameter(__seq14, "ChatSettings", __arg14);
__builder.AddComponentParameter(__seq15, "TimestampTemplate", __arg15);
__builder.AddComponentParameter(__seq16, "ChatFileActions", __arg16);
__builder.AddComponentParameter(__seq17, "ChatMessageContextMenuActions", __arg17);
// The renderer hands the instance over as object; the cast restores the typed TelerikChat<TItem>
// before the caller's action runs, and it follows every parameter so all attributes precede this
// frame.
__builder.AddComponentReferenceCapture(__seq18, (__value) => {
__arg18((global::Telerik.Blazor.Components.TelerikChat<TItem>)__value);
}
);
__builder.CloseComponent();
}
}
}
