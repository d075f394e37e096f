/*
 * Exposes the entity's id, timestamps and flags under the raw upper-case column names, converting
 * between the decimal column values and the int and bool properties.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

partial class TOMaintenanceUser
{
	#region Методы отображения колонок на контентные поля
	[Column(Name = "CONTENT_ITEM_ID")]
	public decimal CONTENT_ITEM_ID { get { return Id; } set { Id = (int)value; } }
	[Column(Name = "MODIFIED")]
	public System.DateTime MODIFIED { get { return Modified; } set { Modified = value; } }
	[Column(Name = "CREATED")]
	public System.DateTime CREATED { get { return Created; } set { Created = value; } }
	[Column(Name = "ARCHIVE")]
	public decimal ARCHIVE { get { return Archive ? 1 : 0; } set { Archive = (value == 1); } }
	[Column(Name = "VISIBLE")]
	public decimal VISIBLE { get { return Visible ? 1 : 0; } set { Visible = (value == 1); } }

	#endregion
}
