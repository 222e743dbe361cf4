/*
 * Handles uploaded files through folder paths, unique file names, extension checks, image resizing
 * and per-field upload state. cUpload reads the posted file into memory in UploadFile, can carry
 * it across requests in the session under a key built from project, table and field, and writes it
 * out with SaveToFile. SaveToFile resolves the folder with ew_UploadPathEx and avoids name clashes
 * through ew_UploadFileNameEx. Resizing decodes the bytes with System.Drawing and replaces them
 * only when decoding succeeds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

public partial class XTR7_CallcentermaskeCY
{
	// Upload folder: physical (under the site) or as a URL
	public static string ew_UploadPathEx(bool physical, string path) {
		// Backslashes become slashes, leading slashes are removed and a trailing slash is added,
		// so \files\img gives files/img/. The physical form joins this to the application folder,
		// and the URL form prefixes the virtual path, which gives /files/img/ for an application
		// at the site root.
		string p = (path ?? "").Replace("\\", "/").TrimStart('/');
		if (p != "" && !p.EndsWith("/")) p += "/";
		return physical ? Path.Combine(HttpRuntime.AppDomainAppPath, p) : HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/" + p;
	}

	// A name not yet taken in the folder: name(1).ext, name(2).ext, ...
	public static string ew_UploadFileNameEx(string folder, string fileName) {
		string name = Path.GetFileNameWithoutExtension(fileName), ext = Path.GetExtension(fileName), result = fileName;
		// Counting starts at 1 and stops at the first free name: if a.txt and a(1).txt both exist,
		// the result is a(2).txt.
		for (int i = 1; File.Exists(Path.Combine(folder, result)); i++) result = name + "(" + i + ")" + ext;
		return result;
	}

	public static void ew_DeleteFile(string path) {
		if (File.Exists(path)) File.Delete(path);
	}

	public static bool ew_CheckFileType(string fileName) {
		// The lowercased extension is compared with the allowed list, so list entries must be
		// lowercase and written without dots; a file with no extension passes.
		string ext = Path.GetExtension(fileName ?? "").TrimStart('.').ToLower();
		return ext == "" || Array.IndexOf(EW_UPLOAD_ALLOWED_FILE_EXT.Split(','), ext) >= 0;
	}

	// Resize an image to fit width x height (0 keeps the ratio); false when the data is no image
	public static bool ew_ResizeBinary(ref byte[] data, ref int width, ref int height, int interpolation) {
		try {
			using (MemoryStream ms = new MemoryStream(data))
			using (Image img = Image.FromStream(ms)) {
				// When both sizes are 0 the data is left as it is, after confirming that it
				// decodes as an image.
				if (width <= 0 && height <= 0) return true;
				// A missing side keeps the aspect ratio using integer math: an 800x600 image asked
				// for width 200 gets height 150.
				if (width <= 0) width = img.Width * height / img.Height;
				if (height <= 0) height = img.Height * width / img.Width;
				using (Bitmap bmp = new Bitmap(width, height))
				using (Graphics g = Graphics.FromImage(bmp))
				using (MemoryStream outs = new MemoryStream()) {
					g.InterpolationMode = (InterpolationMode)interpolation;
					g.DrawImage(img, 0, 0, width, height);
					// In-memory bitmaps are saved as PNG because they carry no file format of
					// their own; other images keep their original format.
					bmp.Save(outs, img.RawFormat.Equals(ImageFormat.MemoryBmp) ? ImageFormat.Png : img.RawFormat);
					data = outs.ToArray();
				}
			}
			return true;
		} catch (ArgumentException) {
			return false;
		}
	}

	public static byte[] ew_ResizeFileToBinary(string fileName, ref int width, ref int height, int interpolation) {
		if (!File.Exists(fileName)) return null;
		byte[] data = File.ReadAllBytes(fileName);
		// The resize result is ignored, so a file that is not an image comes back as its raw
		// bytes.
		ew_ResizeBinary(ref data, ref width, ref height, interpolation);
		return data;
	}

	// An uploaded file of a field; Action: 1 keep, 2 remove, 3 replace
	public class cUpload
	{
		public string TblVar, FldVar, Action = "", Message = "", FileName = "", ContentType = "";
		public long FileSize;
		public object Value = DBNull.Value, DbValue;
		private cFormObj Form = new cFormObj();

		public cUpload(string tblVar, string fldVar) { TblVar = tblVar; FldVar = fldVar; }

		private string Key { get { return EW_PROJECT_NAME + "_" + TblVar + "_" + FldVar + "_Upload"; } }

		public void SetForm(cFormObj form) { Form = form; }

		public bool UploadFile() {
			// Action is read from the field variable prefixed with a, using the form's row index.
			Action = Form.GetValue("a" + FldVar);
			HttpPostedFile file = HttpContext.Current.Request.Files[FldVar];
			// No file, or an empty one, still returns true and leaves FileName, FileSize and Value
			// as they were.
			if (file == null || file.ContentLength == 0) return true;
			FileName = Path.GetFileName(file.FileName);
			FileSize = file.ContentLength;
			ContentType = file.ContentType;
			byte[] data = new byte[file.ContentLength];
			file.InputStream.Read(data, 0, data.Length);
			Value = data;
			return true;
		}

		/// <summary>
		/// The values are stored as an array in a fixed order, and RestoreFromSession reads back
		/// the same positions, so the two methods must change together.
		/// </summary>
		public void SaveToSession() { ew_Session[Key] = new object[] { Action, FileName, FileSize, ContentType, Value }; }
		public void RestoreFromSession() {
			object[] o = ew_Session[Key] as object[];
			// When nothing is stored, the current state is left unchanged.
			if (o == null) return;
			Action = (string)o[0]; FileName = (string)o[1]; FileSize = (long)o[2]; ContentType = (string)o[3]; Value = o[4];
		}
		public void RemoveFromSession() { ew_Session.Remove(Key); }

		public void SaveToFile(string path, string newFileName, bool overwrite) {
			byte[] data = Value as byte[];
			// Only byte data is written; DBNull or any other value writes nothing.
			if (data == null) return;
			string folder = ew_UploadPathEx(true, path);
			Directory.CreateDirectory(folder);
			// Without overwrite, a numbered name is chosen when the file already exists.
			if (!overwrite) newFileName = ew_UploadFileNameEx(folder, newFileName);
			File.WriteAllBytes(Path.Combine(folder, newFileName), data);
		}

		public bool Resize(int width, int height, int interpolation) {
			byte[] data = Value as byte[];
			// Value is replaced only when the data decodes as an image.
			if (data == null || !ew_ResizeBinary(ref data, ref width, ref height, interpolation)) return false;
			Value = data;
			return true;
		}
	}

	// Mail of the add and change pages; the pages' own events decide whether one is sent
	public class cEmail
	{
	}
}
