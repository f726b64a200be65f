using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;

namespace CyraRa.Utility
{
	/// <summary>
	/// ComplexCombox을 위한 클래스
	/// </summary>
	public class ComplexComboItem
	{
		/// <summary>
		/// 기본생성자
		/// </summary>
		private ComplexComboItem( )
		{
			// Every constructor first resets all five fields to these defaults, so an overload
			// only needs to assign the values it takes; an image index of -1 means no image.
			m_foreColor = Color.FromKnownColor( KnownColor.Transparent );
			m_Mark = false;
			m_iImage = -1;	
			m_objectTag = null;
			m_sCaption = null;
		}
		

		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="Text">명칭</param>
		private ComplexComboItem( string Text )
		{
			m_foreColor = Color.FromKnownColor( KnownColor.Transparent );
			m_Mark = false;
			m_iImage = -1;	
			m_objectTag = null;
			m_sCaption = null;

			// The caption is what ToString returns, so it is the text a combo box shows for this
			// item.
			m_sCaption = Text;			
		}
		

		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="Text">명칭</param>
		/// <param name="ImageIndex">이미지 인덱스</param>
		private ComplexComboItem( string Text, int ImageIndex )
		{
			m_foreColor = Color.FromKnownColor( KnownColor.Transparent );
			m_Mark = false;
			m_iImage = -1;	
			m_objectTag = null;
			m_sCaption = null;

			m_sCaption = Text;
			// The index is stored as given; nothing here checks it against any image list.
			m_iImage = ImageIndex;
		}


		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="Text">명칭</param>
		/// <param name="ImageIndex">이미지 인덱스</param>
		private ComplexComboItem( string Text, int ImageIndex, bool Mark )
		{
			m_foreColor = Color.FromKnownColor( KnownColor.Transparent );
			m_Mark = false;
			m_iImage = -1;	
			m_objectTag = null;
			m_sCaption = null;

			m_sCaption = Text;
			m_iImage = ImageIndex;
			m_Mark = Mark;
		}


		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="Text">명칭</param>
		/// <param name="ImageIndex">이미지 인덱스</param>
		/// <param name="Tag">추가정보</param>
		public ComplexComboItem( string Text, int ImageIndex, object Tag )
		{
			m_foreColor = Color.FromKnownColor( KnownColor.Transparent );
			m_Mark = false;
			m_iImage = -1;	
			m_objectTag = null;
			m_sCaption = null;

			m_sCaption = Text;
			m_iImage = ImageIndex;
			m_objectTag = Tag;
		}


		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="Text">명칭</param>
		/// <param name="ImageIndex">이미지 인덱스</param>
		private ComplexComboItem( string Text, int ImageIndex, bool Mark, Color ForeColor )
		{
			m_foreColor = Color.FromKnownColor( KnownColor.Transparent );
			m_Mark = false;
			m_iImage = -1;	
			m_objectTag = null;
			m_sCaption = null;

			m_sCaption = Text;
			m_iImage = ImageIndex;
			m_Mark = Mark;
			m_foreColor = ForeColor;
		}


		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="Text">명칭</param>
		/// <param name="ImageIndex">이미지 인덱스</param>
		/// <param name="Tag">추가정보</param>
		public ComplexComboItem( string Text, int ImageIndex, bool Mark, Color ForeColor, object Tag )
		{
			m_foreColor = Color.FromKnownColor( KnownColor.Transparent );
			m_Mark = false;
			m_iImage = -1;	
			m_objectTag = null;
			m_sCaption = null;

			m_sCaption = Text;
			m_iImage = ImageIndex;
			m_Mark = Mark;
			m_foreColor = ForeColor;
			m_objectTag = Tag;
		}


		/// <summary>
		/// 객체 문자열을 반환
		/// </summary>
		/// <returns>객체 문자열</returns>
		override public string ToString( )
		{
			return m_sCaption;
		}


		/// <summary>
		/// 아이템의 전경색
		/// </summary>
		private Color m_foreColor;
		/// <summary>
		/// 아이템의 전경색
		/// </summary>
		private Color ForeColor
		{
			get
			{
				return m_foreColor;
			}
			set
			{
				m_foreColor = value;
			}
		}

		/// <summary>
		/// 이미지 인덱스
		/// </summary>
		private int m_iImage;

		/// <summary>
		/// 이미지 인덱스
		/// </summary>
		private int Image
		{
			get
			{
				return m_iImage;
			}
			set
			{
				m_iImage = value;
			}
		}

		/// <summary>
		/// 항목을 표시할 때 사용할 
		/// 아이템의 개체에 대한 정보가 포함되어있습니다
		/// </summary>
		private object m_objectTag;

		/// <summary>
		/// 항목을 표시할 때 사용할 
		/// 아이템의 개체에 대한 정보가 포함되어있습니다
		/// </summary>
		public object Tag
		{
			get
			{
				return m_objectTag;
			}
			set
			{
				m_objectTag = value;
			}
		}

		/// <summary>
		/// 표준횐 명칭
		/// </summary>
		private string m_sCaption;

		/// <summary>
		/// 명칭
		/// </summary>
		public string Caption
		{
			get
			{
				return m_sCaption;
			}
			set
			{
				m_sCaption = value;
			}
		}

		/// <summary>
		/// 아이템의 마킹여부
		/// </summary>
		private bool m_Mark;
		/// <summary>
		/// 아이템의 마킹여부
		/// </summary>
		private bool Mark
		{
			get
			{
				return m_Mark;
			}
			set
			{
				m_Mark = value;
			}
		}
	}
}
