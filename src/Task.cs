/*
 * Models a tree of tasks, each holding actual and planned dates, progress, two resource
 * assignments, two numbers, a memo and a milestone flag, and stores the tree as XML. Save writes a
 * "Projects" element, and each child of the given root then writes itself and its descendants
 * depth first. Open reads that shape back, and refuses files whose ProductName attribute differs
 * from the running application's. Resources are written as IDs only; on load the IDs are collected
 * first and then looked up in the caller's two ResourceCollection objects. ItemBase adds per-row
 * display state to a task.
 */
using Jalvenor.Cmn;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Object=System.Object;

namespace Jalvenor {

	/// <summary>
	/// Tree node. The root given to Save and returned by Open acts as a container: its own fields
	/// are never written, only its Childs.
	/// </summary>
	[Serializable]
	internal class Task {
		/// <summary>
		/// Child tasks in order; save and loadFromXML walk this list recursively, so list order is
		/// file order and file order is list order.
		/// </summary>
		public List<Task>		m_childs = new List<Task>();
		
		protected string		m_id;
		protected string		m_text;

		/// <summary>
		/// Resolved resource items. On load these are filled only from the ID lists below, once
		/// every child element of the task has been read.
		/// </summary>
		protected	List<ResourceItem>	m_resources1;
		protected	List<ResourceItem>	m_resources2;
		
		/// <summary>
		/// IDs as read from XML. An ID with no match in its ResourceCollection stays here but is
		/// left out of the matching resource list.
		/// </summary>
		protected List<string>	m_resourceids1;
		protected List<string>	m_resourceids2;

		protected int days;
		
		private bool m_independent_progress;
		protected int		m_progress;
		protected DateTime	m_from;
		protected DateTime	m_to;
		
		protected DateTime	m_plan_from;
		protected DateTime	m_plan_to;
		
		protected decimal	m_number1; //component
		protected decimal	m_number2; //component

		private bool m_is_milestone;
		private String m_memo;

		public List<Task> Childs {
			get {
				return m_childs;
			}
			set {
				m_childs = value;
			}
		}
		
		public string Id {
			get {
				return m_id;
			}
			set {
				m_id = value;
			}
		}
		
		public string Text {
			get {
				return m_text;
			}
			set {
				m_text = value;
			}
		}

		public List<ResourceItem> Resources1 {
			get	{
				return m_resources1;
			}
			set	{
				m_resources1 = value;
			}
		}
		
		public List<ResourceItem> Resources2 {
			get {
				return m_resources2;
			}
			set	{
				m_resources2 = value;
			}
		}
		
		public List<string> ResourceIDS1 {
			get	{
				return m_resourceids1;
			}
			set	{
				m_resourceids1 = value;
			}
		}
		
		public List<string> ResourceIDS2 {
			get	{
				return m_resourceids2;
			}
			set	{
				m_resourceids2 = value;
			}
		}

		public int Days {
			get {
				return days;
			}
			set {
				days = value;
			}
		}

		/// <summary>
		/// Joins each resource's Text with a trailing space, so items "A" and "B" give "A B ". When
		/// the list is null or empty the result is null, because txt starts as null.
		/// </summary>
		public string Res1Text {
			get {
				
				string txt=null;
				if(m_resources1 != null ){
					foreach(ResourceItem itm in m_resources1 ){
						txt += itm.Text+" ";
					}
				}
				return txt;
			}
		}
		
		public string Res2Text {
			get {
				string txt=null;
				if(m_resources2 != null ){
					foreach(ResourceItem itm in m_resources2 ){
						txt += itm.Text+" ";
					}
				}
				return txt;
			}
		}

		public bool Independent_Progress {
			get {
				return m_independent_progress;
			}
			set {
				m_independent_progress = value;
			}
		}
		
		public int	progress {
			get {
				return m_progress;
			}
			set {
				m_progress = value;
			}
		}
		
		public DateTime	from {
			get {
				return m_from;
			}
			set {
				m_from = value;
			}
		}
		
		public DateTime	to {
			get {
				return m_to;
			}
			set {
				m_to = value;
			}
		}
		
		public DateTime	plan_from {
			get {
				return m_plan_from;
			}
			set {
				m_plan_from = value;
			}
		}
		
		public DateTime	plan_to {
			get {
				return m_plan_to;
			}
			set {
				m_plan_to = value;
			}
		}

		public decimal	Number1 {
			get {
				return m_number1;
			}
			set {
				m_number1 = value;
			}
		}
		
		public decimal	Number2 {
			get {
				return m_number2;
			}
			set {
				m_number2 = value;
			}
		}
  
		public bool Milestone {
			get {
				return m_is_milestone;
			}
			set {
				m_is_milestone = value;
			}
		}
		
		public string Memo {
			get {
				return m_memo;
			}
			set {
				m_memo = value;
			}
		}

		/// <summary>
		/// Equal to new DateTime(), the value the constructors put in every date field, so
		/// IsEmptyDate treats these fields as unset until a value is assigned or loaded.
		/// </summary>
		public static DateTime EMPTY_DATE = new DateTime(1,1,1);
		/// <summary>
		/// Message of the last exception caught in Save or Open. It is static, so all callers share
		/// it, and success does not clear it.
		/// </summary>
		public static string ErrMessage = null;

		//コンストラクタ
		public Task(string text) {
			m_text = text;
			// A fresh GUID gives each new task its own ID; loadFromXML overwrites it when the file
			// holds an Id element.
			m_id = System.Guid.NewGuid().ToString();
			
			m_independent_progress = false;
			m_progress = 0;
			m_from = new DateTime();
			m_to = new DateTime();
			
			m_number1 = 0;
			m_number2 = 0;
			m_memo = null;
			
			
			m_plan_from = new DateTime();
			m_plan_to = new DateTime();
			m_is_milestone = false;
			
			m_resourceids1 = new List<string>();
			m_resourceids2 = new List<string>();
			m_resources1 = new List<ResourceItem>();
			m_resources2 = new List<ResourceItem>();
			days = 0;
		}
		
		//コンストラクタ
		public Task(Task  task) {
			// Copy keeps the source's ID, so this copy has the same ID as the original.
			Copy(task);
		}
		
		public Task(Task task,bool reNewID) {
			Copy(task);
			// Replaces the ID that Copy took from the source; the value of reNewID is not read,
			// only which overload is chosen.
			m_id = System.Guid.NewGuid().ToString();
		}

		//デフォルトコンストラクタ
		public Task() {
			m_text = null;
			m_id = System.Guid.NewGuid().ToString();
			
			m_independent_progress = false;
			m_progress = 0;
			m_from = new DateTime();
			m_to = new DateTime();
			
			m_number1 = 0;
			m_number2 = 0;
			m_memo = null;
			
			m_plan_from = new DateTime();
			m_plan_to = new DateTime();
			m_is_milestone = false;
			
			m_resourceids1 = new List<string>();
			m_resourceids2 = new List<string>();
			m_resources1 = new List<ResourceItem>();
			m_resources2 = new List<ResourceItem>();
			days = 0;

		}

		/// <summary>
		/// Only year, month and day are compared, so any time of day on 1 January of year 1 still
		/// counts as empty.
		/// </summary>
		public static bool IsEmptyDate( DateTime dt ) {
			if( dt.Year ==1 && dt.Month == 1 && dt.Day ==1 ) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Scalar fields are copied by value. The two resource lists are assigned by reference, so
		/// the copy and the source share them. Childs and the two ID lists are not copied, so after
		/// the copy constructors Childs is a new empty list and the ID lists stay null.
		/// </summary>
		public void Copy( Task task ) {
			m_text = task.Text;
			m_id = task.Id;
			
			m_independent_progress = task.m_independent_progress ;
			m_progress = task.progress ;
			m_from = task.from;
			m_to = task.to;
			
			m_number1 = task.Number1;
			m_number2 = task.Number2;
			m_memo = task.Memo;
			
			m_plan_from = task.plan_from;
			m_plan_to = task.plan_to;
			
			m_is_milestone = task.m_is_milestone ;

			m_resources1 = task.m_resources1 ;
			m_resources2 = task.m_resources2 ;

			days = task.days;
		}
		
		/// <summary>
		/// The element is attached to its parent before the children are written, with itself as
		/// their parent, so XML nesting matches the task tree.
		/// </summary>
		private void save(XmlDocument doc,XmlElement root){
			
			/* Taskを親要素にのせてrootにのせる	*/
			XmlElement element = getXmlElement(doc);
			root.AppendChild(element);

			/* 子要素にも	*/
			for(int i=0;i < this.Childs.Count ;i++ ){
				Task t = this.Childs[i];
				t.save(doc,element);
			}
		}
		
		/// <summary>
		/// Text goes in an attribute and every other field in a child element. Empty dates and a
		/// null memo are left out, so on load those fields keep the constructor defaults. Dates use
		/// ToShortDateString, which follows the current culture, so reading them back with
		/// Convert.ToDateTime depends on the same date format.
		/// </summary>
		private XmlElement getXmlElement(XmlDocument doc){
			XmlElement root = doc.CreateElement("Task");
			root.SetAttribute("Text",this.Text);
			
			XmlElement e = doc.CreateElement("Id");	
			e.AppendChild( doc.CreateTextNode( Id ));
			root.AppendChild( e );
			
			e = doc.CreateElement("Independent_Progress");	
			e.AppendChild( doc.CreateTextNode( m_independent_progress.ToString() ));
			root.AppendChild( e );

			e = doc.CreateElement("Progress");	
			e.AppendChild( doc.CreateTextNode( this.progress.ToString() ));
			root.AppendChild( e );
			
			
			/* Resource1 */
			if ( Resources1 != null && Resources1.Count >0 ){
				e = doc.CreateElement("Resources1");	
				foreach (ResourceItem itm in Resources1) {
					XmlElement e2 = doc.CreateElement("Resource");	
					e2.AppendChild( doc.CreateTextNode( itm.ID ));
					e.AppendChild(e2);
				}
				root.AppendChild( e );
			}

			/* Resource2 */
			if ( Resources2 != null && Resources2.Count >0 ){
				e = doc.CreateElement("Resources2");	
				foreach (ResourceItem itm in Resources2) {
					XmlElement e2 = doc.CreateElement("Resource");	
					e2.AppendChild( doc.CreateTextNode( itm.ID ));
					e.AppendChild(e2);
				}
				root.AppendChild( e );
			}

			if(!IsEmptyDate(from )){
				e = doc.CreateElement("from");	
				e.AppendChild( doc.CreateTextNode( this.from.ToShortDateString()));
				root.AppendChild( e );
			}
			if(!IsEmptyDate(to )){
				e = doc.CreateElement("to");	
				e.AppendChild( doc.CreateTextNode( this.to.ToShortDateString() ));
				root.AppendChild( e );
			}
			
			if(!IsEmptyDate(plan_from )){
				e = doc.CreateElement("plan_from");	
				e.AppendChild( doc.CreateTextNode( this.plan_from.ToShortDateString()));
				root.AppendChild( e );
			}
			if(!IsEmptyDate(plan_to )){
				e = doc.CreateElement("plan_to");	
				e.AppendChild( doc.CreateTextNode( this.plan_to.ToShortDateString() ));
				root.AppendChild( e );
			}

			e = doc.CreateElement("Number1");	
			e.AppendChild( doc.CreateTextNode( this.Number1.ToString() ));
			root.AppendChild( e );

			e = doc.CreateElement("Number2");	
			e.AppendChild( doc.CreateTextNode( this.Number2.ToString() ));
			root.AppendChild( e );

			e = doc.CreateElement("Days");	
			e.AppendChild( doc.CreateTextNode( this.days.ToString() ));
			root.AppendChild( e );

			if(this.Memo != null ){
				e = doc.CreateElement("Memo");	
				e.AppendChild( doc.CreateTextNode( this.Memo.ToString() ));
				root.AppendChild( e );
			}

			e = doc.CreateElement("Milestone");	
			e.AppendChild( doc.CreateTextNode( this.Milestone.ToString()  ));
			root.AppendChild( e );
			

			return root;
		}
		
		/// <summary>
		/// Returns false without reading anything when the element is not named Task. The first
		/// loop reads this task's fields and ignores element names it does not know, nested Task
		/// elements included. The second loop then builds the child tasks.
		/// </summary>
		private bool loadFromXML(XmlDocument doc,XmlElement root,ResourceCollection res1,ResourceCollection res2){
			bool ret=false;

			if( root.Name.CompareTo("Task")== 0 ){
				this.m_text = root.GetAttribute("Text");
				
				XmlElement parameter;
			
				for(parameter = (XmlElement) root.FirstChild;parameter !=null;parameter = (XmlElement)parameter.NextSibling){
					
					if(parameter.Name.CompareTo("Independent_Progress")==0){
						m_independent_progress = Convert.ToBoolean( parameter.InnerText );
					}else if(parameter.Name.CompareTo("Progress")==0){
						m_progress = Convert.ToInt32( parameter.InnerText );
					}else if(parameter.Name.CompareTo("Id")==0){
						m_id = parameter.InnerText;
					/*	1.3.5 Version Compatibility	*/
					}else if(parameter.Name.CompareTo("Resource1")==0){
						m_resourceids1.Add(parameter.InnerText);
					/********************************/
					}else if(parameter.Name.CompareTo("Resources1")==0){
						for(XmlElement e = (XmlElement) parameter.FirstChild;e !=null;e = (XmlElement)e.NextSibling){
							if( e.Name.CompareTo("Resource")==0)
								m_resourceids1.Add(e.InnerText);
						}
					/*	1.3.5 Version Compatibility	*/
					}else if(parameter.Name.CompareTo("Resource2")==0){
						m_resourceids2.Add(parameter.InnerText);
					/********************************/
					}else if(parameter.Name.CompareTo("Resources2")==0){
						for(XmlElement e = (XmlElement) parameter.FirstChild;e !=null;e = (XmlElement)e.NextSibling){
							if( e.Name.CompareTo("Resource")==0)
								m_resourceids2.Add(e.InnerText );
						}
					}else if(parameter.Name.CompareTo("from")==0){
						m_from= Convert.ToDateTime( parameter.InnerText );
					}else if(parameter.Name.CompareTo("to")==0){
						m_to= Convert.ToDateTime( parameter.InnerText );
						
					}else if(parameter.Name.CompareTo("plan_from")==0){
						m_plan_from= Convert.ToDateTime( parameter.InnerText );
					}else if(parameter.Name.CompareTo("plan_to")==0){
						m_plan_to= Convert.ToDateTime( parameter.InnerText );
						
					}else if(parameter.Name.CompareTo("Number1")==0){
						m_number1= Convert.ToDecimal( parameter.InnerText );
					}else if(parameter.Name.CompareTo("Number2")==0){
						m_number2= Convert.ToDecimal( parameter.InnerText );
						
					}else if(parameter.Name.CompareTo("Memo")==0){
						m_memo= parameter.InnerText;
						
					}else if(parameter.Name.CompareTo("Milestone")==0){
						m_is_milestone = Convert.ToBoolean( parameter.InnerText );
					}else if(parameter.Name.CompareTo("Days")==0){
						days = Convert.ToInt32( parameter.InnerText );
					}
					
				}
				
				
					// IDs from both formats are resolved here together; an ID not found in res1 or
					// res2 is skipped.
					foreach(string id in m_resourceids1){
						ResourceItem item = res1[id];
						if(item != null)
							m_resources1.Add(item);
					}
					foreach(string id in m_resourceids2){
						ResourceItem item = res2[id];
						if(item != null)
							m_resources2.Add(item);
					}
				
				ret = true;
				
				//子要素読み込み
				for(XmlElement le = (XmlElement) root.FirstChild;le !=null;le = (XmlElement)le.NextSibling){
					if( le.Name.CompareTo("Task")== 0 ){
						Task task = new Task();
					
						ret = task.loadFromXML(doc,le,res1,res2);
						if(ret){
							this.Childs.Add(task);
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Writes the given root's children under a "Projects" element. ProductName, the save date
		/// and ProductVersion go in its attributes, and ProductName is the value Open later checks.
		/// On any exception it records the message in ErrMessage and returns false.
		/// </summary>
		public static bool Save( string filename ,Task root){
			
			bool ret = false;
			
			try {
				
				XmlDocument doc = new XmlDocument();
				//create the root element
				XmlElement root_ele = doc.CreateElement("Projects");
				root_ele.SetAttribute("ProductName",Application.ProductName );
				root_ele.SetAttribute("LastUpdate",System.DateTime.Now.ToLongDateString() );
				root_ele.SetAttribute("version" , Application.ProductVersion  );

				doc.AppendChild(root_ele);
				
				for(int i=0;i < root.Childs.Count ;i++ ){
					Task t = root.Childs[i];
					t.save(doc,root_ele);
				}
				
				// Encoding.Default is the system's default code page. The using block closes the
				// file even when doc.Save throws.
				using(XmlTextWriter w = new XmlTextWriter(filename,System.Text.Encoding.Default )){
					w.Formatting = Formatting.Indented;
					w.Indentation = 4;
					doc.Save(w);
				}
				ret = true;
			}catch(Exception e){
				ErrMessage = e.Message ;
				Common.printErr("Task:Save {0}",   e.Message);
			}
			return ret;
		}

		/// <summary>
		/// root is always a new, non-null Task, even when loading fails. A ProductName mismatch
		/// returns false with root left empty. Once the product check passes, the result is true
		/// whatever the individual tasks returned, and an element that fails to load as a task is
		/// skipped.
		/// </summary>
		public static bool Open( string filename ,ResourceCollection res1, ResourceCollection res2, out Task root ){
			bool ret = false;
			root = new Task();
try{
			XmlDocument doc = new XmlDocument();
			// With no resolver, Load does not fetch external DTDs or entities named in the file.
			doc.XmlResolver = null;
			
			doc.Load(filename);
			
			
			XmlElement root_ele = doc.DocumentElement ;
			
			
			if(root_ele != null ){
				string p = root_ele.GetAttribute("ProductName");
				if(p.CompareTo(Application.ProductName) != 0 ){
					return ret;
				}
				
				// Each child node is cast to XmlElement, and only successfully loaded Task
				// elements are added to root.
				foreach (XmlElement xe in root_ele.ChildNodes){
					
					Task task = new Task();
					
					ret = task.loadFromXML(doc,xe,res1,res2);
					if(ret){
						root.Childs.Add(task);
					}
				}
				ret = true;
			}
		}catch(Exception e ){
				ErrMessage = e.Message ;
			Common.printErr("Task:Open {0}", e.Message );
		}
			return ret;
		}
	}
	
	/// <summary>
	/// Adds per-row display state to a task: WBS number, row number, depth, visibility, expansion,
	/// whether it has children, and an enabled flag.
	/// </summary>
	[Serializable]
	internal class ItemBase:Task {

		protected String m_wbsno;
		protected int m_no;
		protected bool m_enabled;
		protected bool m_have_childs;
		protected int m_depth;
		protected bool m_disp;
		protected bool m_expanded;

		public string WbsNo {
			get {
				return m_wbsno;
			}
			set {
				m_wbsno = value;
			}
		}
		public int No {
			get {
				return m_no;
			}
			set {
				m_no = value;
			}
		}
		
		public bool Enabled {
			get {
				return m_enabled;
			}
			set {
				m_enabled = value;
			}
		}
		public bool Have_Childs {
			get {
				return m_have_childs;
			}
			set {
				m_have_childs = value;
			}
		}
		public int Depth{
			get{
				return m_depth;
			}
			set{
				m_depth =value;
			}
		}
		public bool Disp{
			get{
				return m_disp;
			}
			set{
				m_disp = value;
			}
		}
		
		public bool Expanded{
			get{
				return m_expanded;
			}
			set {
				m_expanded = value ;
			}
		}
		
		
		
		
		/// <summary>
		/// Unlike the other constructors here, this one leaves Enabled false.
		/// </summary>
		public ItemBase() {
			m_wbsno = null;
			m_no =0;
			m_depth =0;
			m_disp =true;
			m_expanded = false;
			m_have_childs = false;
			m_enabled = false;
		}
		
		public ItemBase(string Text) :base(Text){
			m_wbsno = null;
			m_no =0;
			m_depth =0;
			m_disp =true;
			m_expanded = false;
			m_have_childs = false;
			m_enabled = true;
		}

		public ItemBase(Task task):base(task){
			m_wbsno = null;
			m_no =0;
			m_depth =0;
			m_disp =true;
			m_expanded = false;
			m_have_childs = false;
			m_enabled = true;
		}
		/// <summary>
		/// Copies the row state of the source item. The ID is kept here; the overload below gives
		/// the copy a fresh one.
		/// </summary>
		public ItemBase (ItemBase item):base(item){
			m_wbsno = item.WbsNo;
			m_no = item.No;
			m_depth = item.Depth;
			m_disp = item.Disp;
			m_expanded = item.Expanded;
			m_have_childs = item.Have_Childs;
			m_enabled = item.Enabled;
		}
		
		public ItemBase (ItemBase item,bool reNewID):base(item,reNewID){
			m_wbsno = item.WbsNo;
			m_no = item.No;
			m_depth = item.Depth;
			m_disp = item.Disp;
			m_expanded = item.Expanded;
			m_have_childs = item.Have_Childs;
			m_enabled = item.Enabled;
		}
		
		
		
		
	}
}
