<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChatBotAI.aspx.cs" Inherits="ChatBot_ChatBotAI" MasterPageFile="~/App_Master/TimeCheck.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="BodyContentPH" runat="server">
    <h3>TIA</h3>
    <div id="chatMessages"></div>
    <input type="text" id="chatInput" />
    <button type="button" id="btnSend" onclick="sendMessage(); return false;">Send</button>
    <button type="button" id="btnClear" onclick="callPageMethod('ClearChatSession', {}, function () { document.getElementById('chatMessages').innerHTML = ''; }); return false;">Clear</button>
    <script type="text/javascript">
        // The page methods ([WebMethod]) answer JSON as {"d": result}.
        function callPageMethod(name, args, done) {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', 'ChatBotAI.aspx/' + name, true);
            xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
            xhr.onload = function () { done(JSON.parse(xhr.responseText).d); };
            xhr.send(JSON.stringify(args));
        }
        function addMessage(cls, html) {
            var div = document.createElement('div');
            div.className = cls;
            div.innerHTML = html;
            document.getElementById('chatMessages').appendChild(div);
        }
        function sendMessage() {
            var box = document.getElementById('chatInput');
            var text = box.value;
            box.value = '';
            addMessage('user-message', text.replace(/</g, '&lt;'));
            callPageMethod('HandleChat', { message: text }, function (d) { addMessage('bot-message', d); });
        }
        callPageMethod('HandleChat', { message: 'initial_greeting' }, function () { });
    </script>
</asp:Content>
