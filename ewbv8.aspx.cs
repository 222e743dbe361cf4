using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Web;

public partial class ewbv8 : XTR7_CallcentermaskeCY
{

  //
  // Page Load event
  // * read uploaded binary field from session and display image
  // URL parameters for reading image:
  //  fn = (virtual) path to file, e.g. "upload/myphoto.bmp" (if this parameter exists, other parameters will be ignored)
  //  tbl = table name
  //  fld = field name
  //  resize = do resizing
  //  width = resize width
  //  height = resize height
  //  interpolation = 0 - none, 1 - default, 2 - high quality
  protected void Page_Load(object sender, System.EventArgs e)
  {
    Response.Cache.SetCacheability(HttpCacheability.NoCache); // Protect session expiry

    string tbl_name = "";
    string fld_name = "";
    bool resize = (ew_Get("resize") != "");
    int width = 0;
	int height = 0;
	if (ew_Get("width") != "")
      width = ew_ConvertToInt(ew_Get("width"));
	if (ew_Get("height") != "")
      height = ew_ConvertToInt(ew_Get("height"));		
	if (width <= 0 && height <= 0) {
	  width = 0;
	  height = 0;
	}
    int interpolation;
    if (ew_Get("interpolation") != "")
      interpolation = ew_ConvertToInt(ew_Get("interpolation")); 
	else
	  interpolation = 1;

	if (ew_Get("fn") != "") {
      string sFN;
      sFN = ew_Get("fn");
      sFN = Server.MapPath(sFN);
      if (File.Exists(sFN) && ew_CheckFileType(sFN)) {
		Response.BinaryWrite(ew_ResizeFileToBinary(sFN, ref width, ref height, interpolation));
      }
      Response.End();
	  return;
	}

    if (ew_Get("tbl") == "" || ew_Get("fld") == "")
      Response.End();

    tbl_name = ew_Get("tbl");
    fld_name = ew_Get("fld");
    var upload = new cUpload(tbl_name, fld_name);
    upload.RestoreFromSession();
    object val = upload.Value;
    if (System.Convert.IsDBNull(val) || val == null)
      Response.End();

    string ct = upload.ContentType;
    string finfo = upload.FileName;

    if (resize)
      upload.Resize(width, height, interpolation);

    if (ew_NotEmpty(ct))
      Response.ContentType = ct;
    if (ew_NotEmpty(finfo))
      Response.AddHeader("Content-Disposition", "attachment; filename=\"" + finfo + "\"");
    Response.BinaryWrite((byte[]) upload.Value);
    Response.End();
  }
}
