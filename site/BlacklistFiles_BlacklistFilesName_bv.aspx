<%@ Page Language="C#" Inherits="BlacklistFiles_BlacklistFilesName_bv" %>
