<%@ Page Language="C#" Inherits="ExcelFiles_ExcelFilesContent_bv" %>
