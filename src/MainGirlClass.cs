/*
 * Moves the main-screen girl within a rectangle. She idles for three seconds, walks to a random
 * point, can be sent running to a given point, and stops on a click to show one of her talk lines.
 * Scale follows vertical position, and the sign of the x scale sets which way she faces. init
 * copies the base controller of a supplied Animator onto this object and adds the talk lines, so
 * it must run before Update reaches code that uses Anim.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainGirlClass : MonoBehaviour {

	public Animator Anim;
	private bool IsWalk = false;
	private float Speed = 0.00025f;
	private bool IsDie;

	private float Timer = 0f;
	public Vector3 TargetPos;

	public Vector2 RangeX;
	public Vector2 RangeY;

	private float MoveValue = 0;

	private float SizeValue = 0;

	public List<string> TalkData = new List<string>();
	public TalkDialog Dialog;

	public void init (Animator _Anim, GirlTalkData _GirlTalkData) {
		OverrideAnimationClip (GetEffectiveController (_Anim), this.gameObject);
		Anim = GetComponent<Animator>();
		gameObject.SetActive(true);
		TalkData.Add(_GirlTalkData.TalkDataA);
		TalkData.Add(_GirlTalkData.TalkDataB);
		TalkData.Add(_GirlTalkData.TalkDataC);
	}

	void Update(){
		// Lower positions draw larger: at y = -2.2 the size is 1.35, and at y = 0.8 it is 1.05,
		// changing by one tenth per unit.
		SizeValue = 1.35f + ( transform.position.y + 2.2f) / -10;
		float a = (transform.localScale.x >0 ? 1 : -1);
		transform.localScale = new Vector3(a* SizeValue,SizeValue,1);
		if(IsWalk){
			Move();
		}else{
			Timer += Time.deltaTime;
			if( Timer >= 3f){
				Walk();
				Timer = 0f;
			}
		}
	}

	void Move(){
		float distance = Vector3.Distance(transform.position , TargetPos);
		// MoveValue grows each frame by Speed divided by the remaining distance, and the lerp
		// starts from the current position, so steps grow as the girl nears the target. Reaching 1
		// ends the walk.
		MoveValue += Speed / distance;
		transform.position = Vector3.Lerp(transform.position , TargetPos , MoveValue);

		if(MoveValue >= 1){
			MoveValue = 0;
			IsWalk = false;
			Anim.SetBool("IsWalk" , IsWalk);
			Anim.speed = 1;
		}
	}

	void Walk(){
		TargetPos = RandomPos();
		IsWalk = true;
		Speed = 0.00025f;
		Anim.SetBool("IsWalk" , IsWalk);
		Anim.speed = 1;
	}

	/// <summary>
	/// Resets progress, targets the given point at z 0 and faces toward it. It also clears the idle
	/// timer and moves at six times the walking speed with the animation at double speed.
	/// </summary>
	public void Run(Vector3 _Pos){
		MoveValue = 0;
		TargetPos = _Pos;
		TargetPos = new Vector3(_Pos.x,_Pos.y,0);
		float a = (TargetPos.x >transform.position.x ? 1 : -1);
		transform.localScale = new Vector3(a* SizeValue,SizeValue,1);
		IsWalk = true;
		Timer = 0f;
		Speed = 0.0015f;
		Anim.SetBool("IsWalk" , IsWalk);
		Anim.speed = 2f;
	}
	
	Vector3 RandomPos(){
		float x = Random.Range(RangeX.x , RangeX.y);
		float y = Random.Range(RangeY.x , RangeY.y);
		// z is y/10, so a random target's depth follows its height.
		Vector3 v = new Vector3(x , y , y/10);

		float a = (v.x >transform.position.x ? 1 : -1);//和物件一樣的最後的符號為改變比乘值
		transform.localScale = new Vector3(a* SizeValue , SizeValue , 1);

		return v;
	}

	/// <summary>
	/// Picks a random talk line. TalkData needs at least one entry; init adds three per call.
	/// </summary>
	void OnMouseDown(){
		int index = Random.Range(0 , TalkData.Count);
		Dialog.SetTalkData(TalkData[index] , this.transform);
		MoveValue = 0;
		IsWalk = false;
		Anim.SetBool("IsWalk" , IsWalk);
		Anim.speed = 1;
	}


	/// <summary>
	/// Wraps the given controller in a new AnimatorOverrideController with no clip overrides and
	/// assigns it to the object's Animator.
	/// </summary>
	public void OverrideAnimationClip(RuntimeAnimatorController clip , GameObject _obj){
		Animator animator =  _obj.GetComponent<Animator>();
		AnimatorOverrideController aoc = new AnimatorOverrideController();
		aoc.runtimeAnimatorController = clip;
		animator.runtimeAnimatorController = aoc;
	}

	/// <summary>
	/// Follows nested override controllers down to the base controller, so init wraps the base
	/// rather than stacking overrides.
	/// </summary>
	public RuntimeAnimatorController GetEffectiveController(Animator animator)
	{
		RuntimeAnimatorController controller = animator.runtimeAnimatorController;
		AnimatorOverrideController overrideController = controller as AnimatorOverrideController;
		while (overrideController != null)
		{
			controller = overrideController.runtimeAnimatorController;
			overrideController = controller as AnimatorOverrideController;
		}
		return controller;
	}







}
