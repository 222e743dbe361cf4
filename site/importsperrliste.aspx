<%@ Page Language="C#" Inherits="_importsperrliste" %>
