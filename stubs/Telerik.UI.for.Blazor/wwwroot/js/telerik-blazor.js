// Stand-in for the component library's script, which no registry here serves: only the browser
// calls that the stand-in chat makes, under a name of their own so that the script App also loads
// from the library's CDN cannot replace them.
window.TelerikBlazorStandIn = {
    // Copies text to the clipboard; where the browser refuses, the failure is only logged.
    copyText: function (text) {
        if (navigator.clipboard) {
            navigator.clipboard.writeText(text).catch(console.error);
        }
    },

    // Starts the browser's speech recognition and hands each result to callback.OnResult with
    // its alternatives. A browser without speech recognition reports nothing.
    startSpeechRecognition: function (callback, lang, maxAlternatives, interimResults) {
        var Recognition = window.SpeechRecognition || window.webkitSpeechRecognition;
        if (!Recognition) {
            return;
        }
        var recognition = new Recognition();
        recognition.lang = lang;
        recognition.maxAlternatives = maxAlternatives;
        recognition.interimResults = interimResults;
        recognition.onresult = function (event) {
            for (var i = event.resultIndex; i < event.results.length; i++) {
                var result = event.results[i];
                var alternatives = Array.from(result, function (alternative) {
                    return { transcript: alternative.transcript };
                });
                callback.invokeMethodAsync("OnResult", result.isFinal, alternatives);
            }
        };
        recognition.start();
    }
};
