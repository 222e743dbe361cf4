<%@ Page Language="C#" Inherits="_logout" %>
