/*
 * Polls the joystick every frame and keeps the latest active axis and held button in public fields
 * for other code or the Inspector to read. Update runs getAxis and then getButton. Each method
 * tests a fixed list of Input Manager names in order and overwrites the shared fields on every
 * hit, so the last match in the list wins. Nothing resets the fields, so they keep their last
 * values after the stick returns to center or the buttons are released.
 */
using UnityEngine;

public class JoystickController : MonoBehaviour {

	public string currentButton;

	public string currentAxis;

	public float axisInput;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		getAxis();
		getButton();
	}

	/// <summary>
	/// An axis counts only when its raw value lies strictly outside ±0.3, so exactly 0.3, or
	/// anything in between, leaves currentAxis and axisInput unchanged. With Horizontal at 0.5 and
	/// Vertical at -0.8 in the same frame, the Vertical check runs later and leaves "Y轴 " and -0.8.
	/// </summary>
	void getAxis()
	{
		if(Input.GetAxisRaw("Horizontal")>0.3 || Input.GetAxisRaw("Horizontal")<-0.3){
		currentAxis = "X轴 "; 
		axisInput = Input.GetAxisRaw("Horizontal");
		}
		if(Input.GetAxisRaw("Vertical")>0.3 || Input.GetAxisRaw("Vertical")<-0.3){
		currentAxis = "Y轴 " ; 
			axisInput = Input.GetAxisRaw("Vertical");
		}
		// Axis names are passed to the Input Manager exactly as written, trailing space included,
		// so renaming an axis there needs the same change here.
		if(Input.GetAxisRaw("第3轴 ")>0.3 || Input.GetAxisRaw("第3轴 ")<-0.3){
		currentAxis = "第3轴 " ; 
			axisInput = Input.GetAxisRaw("第3轴 ");
		}
		if(Input.GetAxisRaw("第四轴 ")>0.3||Input.GetAxisRaw("第四轴 ")<-0.3){
		currentAxis = "第四轴 " ; 
			axisInput = Input.GetAxisRaw("第四轴 ");
		}
		if(Input.GetAxisRaw("第5轴 ")>0.3||Input.GetAxisRaw("第5轴 ")<-0.3){
		currentAxis = "第5轴 " ; 
			axisInput = Input.GetAxisRaw("第5轴 ");
		}
		if(Input.GetAxisRaw("第6轴 ")>0.3 || Input.GetAxisRaw("第6轴 ")<-0.3){
		currentAxis = "第6轴 " ; 
			axisInput = Input.GetAxisRaw("第6轴 ");
		}
		if(Input.GetAxisRaw("第7轴 ")>0.3 || Input.GetAxisRaw("第7轴 ")<-0.3){
		currentAxis = "第7轴 " ; 
			axisInput = Input.GetAxisRaw("第7轴 ");
		}
		if(Input.GetAxisRaw("第8轴 ")>0.3 || Input.GetAxisRaw("第8轴 ")<-0.3){
		currentAxis = "第8轴 " ; 
			axisInput = Input.GetAxisRaw("第8轴 ");
		}
	}
	
	/// <summary>
	/// Holding buttons 2 and 5 together stores button 5, because its check comes later.
	/// </summary>
	void getButton()
	{
		if(Input.GetButton("操纵杆按钮0 ")){
		currentButton = "操纵杆按钮0 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮1 "))
		{
		currentButton = "操纵杆按钮1 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮2 ")){
		currentButton = "操纵杆按钮2 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮3 "))
		{
		currentButton = "操纵杆按钮3 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮4 ")){
		currentButton = "操纵杆按钮4 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮5 "))
		{
		currentButton = "操纵杆按钮5 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮6 "))
		{
		currentButton = "操纵杆按钮6 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮7 "))
		{
		currentButton = "操纵杆按钮7 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮8 "))
		{
		currentButton = "操纵杆按钮8 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮9"))
		{
		currentButton = "操纵杆按钮9" ; 
		}
		
		if(Input.GetButton("操纵杆按钮10 "))
		{
		currentButton = "操纵杆按钮10 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮11 "))
		{
		currentButton = "操纵杆按钮11 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮12 "))
		{
		currentButton = "操纵杆按钮12 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮13 "))
		{
		currentButton = "操纵杆按钮13 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮14 "))
		{
		currentButton = "操纵杆按钮14 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮15 "))
		{
		currentButton = "操纵杆按钮15 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮16 "))
		{
		currentButton = "操纵杆按钮16 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮17 "))
		{
		currentButton = "操纵杆按钮17 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮18 "))
		{
		currentButton = "操纵杆按钮18 " ; 
		}
		
		if(Input.GetButton("操纵杆按钮19 "))
		{
		currentButton = "操纵杆按钮19 " ; 
		}
	}
}
