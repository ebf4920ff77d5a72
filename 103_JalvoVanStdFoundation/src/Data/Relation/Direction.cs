namespace JalvoVan.Std.Foundation.Data.Relation
{
	/// <summary>
	/// Direction of a many to many relation between objects.
	/// determind the direction of the relation.
	/// 	both: means bi directional.
	/// 	normal: major element is the related to the minor in the xml structure.
	/// 	reverse: minor element is the related to the major in the xml structure.
	/// 
	/// example:		
	///	<Major attr="Bolt_Major">
	///		<Minor attr="Nut_Minor1"/>
	///		<Minor attr="Nut_Minor2"/>
	///		<Minor attr="Nut_Minor3"/>
	///		<Minor attr="Nut_Minor4"/>
	///	<Major>
	/// 
	/// Normal  - Major has all the related minors.
	/// Reverse - all the minors have a reference to the major.
	/// </summary>
	public enum Direction{Both,Normal,Reverse}
}
