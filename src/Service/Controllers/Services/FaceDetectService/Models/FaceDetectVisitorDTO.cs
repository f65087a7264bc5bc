/*
 * Carries one detected visitor: the camera and reader it came from, a set of nullable integer
 * attributes such as age and emotion, and two images.
 */
using System;

namespace Service.Controllers.Services.FaceDetectService.Models
{
	/// <summary>
	/// Посетитель
	/// </summary>
	public class FaceDetectVisitorDTO
	{
		#region Properties

		public int? CameraID { get; set; }

		public int? ReaderID { get; set; }

		public int? Age { get; set; }
		public int? Attraction { get; set; }
		public int? Beard { get; set; }
		public int? Emotion { get; set; }
		public int? Eyes { get; set; }
		public int? Glasses { get; set; }
		public int? Mask { get; set; }
		public int? Mouth { get; set; }
		public int? Similarity { get; set; }
		public int? Race { get; set; }
		public int? Sex { get; set; }

		/// <summary>
		/// Both images are stored as Int32 arrays rather than byte arrays.
		/// </summary>
		public Int32[] Photo { get; set; }
		public Int32[] FullCadre { get; set; }

		#endregion
	}
}
