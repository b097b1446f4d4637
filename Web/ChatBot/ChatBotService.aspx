<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChatBotService.aspx.cs" Inherits="ChatBot_ChatBotService" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Leave Bot</title></head>
<body>
    <form id="form1" runat="server">
        <div id="botMessages"></div>
        <input type="text" id="botInput" />
        <button type="button" onclick="sendBotCommand(document.getElementById('botInput').value); return false;">Send</button>
    </form>
    <script type="text/javascript">
        // HandleChat ([WebMethod]) answers JSON as {"d": reply}; its replies carry buttons that call sendBotCommand.
        function sendBotCommand(text) {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', 'ChatBotService.aspx/HandleChat', true);
            xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
            xhr.onload = function () {
                var div = document.createElement('div');
                div.innerHTML = JSON.parse(xhr.responseText).d;
                document.getElementById('botMessages').appendChild(div);
            };
            xhr.send(JSON.stringify({ message: text }));
        }
    </script>
</body>
</html>
