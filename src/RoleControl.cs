/*
 * Drives two character animators through bool parameters named after their states, and plays sound
 * clips. Role 1 keeps a queue of non-standby animations: a new one plays at once only if the queue
 * is empty. Each finished one is removed and standby follows, and from standby the next queued one
 * starts. Time.timeScale is set to the queue length, so a backlog speeds up the animations. Role 2
 * plays one reaction at a time and goes back to standby when it ends. ShanErGuang1 and
 * ShanErGuang2 also show ControlPanel's hit labels and score.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleControl : MonoBehaviour
{
	public const string standbyState = "Standby1";
	public const string role2BeishanState = "Beishan1";
	public const string role2BeishanState2 = "Beishan2";
	public const string erguangState1 = "Shanerguang1";
	public const string erguangState2 = "Shanerguang2";
	public const string erguangState3 = "Guidiqiurao";
	public const string guzhang = "Guzhang";

	public Animator role1Animator;
	public Animator role2Animator;

	public AudioSource audioSource;
	public AudioClip erguangClip;
	public AudioClip guzhangClip;

	public ControlPanel controlPanel;
	
	string role1State = standbyState;
	string role2State = standbyState;
	Vector3 role1BeginPosition = Vector3.zero;
	Vector3 role2BeginPosition = Vector3.zero;
	List<string> anmatorStateList = new List<string>();
	string erguanggroup = erguangState2;

	void Start()
	{
		role1BeginPosition = role1Animator.gameObject.transform.position;
		role2BeginPosition = role2Animator.gameObject.transform.position;
	}
	void Update()
	{
		Role1AnimatorControl();
		Role2AnimatorControl();
	}

	void Role1AnimatorControl()
	{
		AnimatorStateInfo info = role1Animator.GetCurrentAnimatorStateInfo(0);
		// Acts only once the animator has actually entered the requested state, so nothing
		// advances before the transition happens.
		if (info.IsName(role1State))
		{
			role1Animator.SetBool(role1State, false);
			if (info.IsName(standbyState))
			{
				if (anmatorStateList.Count > 0)
				{
					Role1PlayAnimatorCheck(anmatorStateList[0], false);
				}
			}
			else
			{
				// A normalizedTime of 1 means one pass of the clip has played. The head of the
				// queue is the animation now playing, so it is the one dropped.
				if (info.normalizedTime >= 1)
				{
					anmatorStateList.RemoveAt(0);
					Role1PlayAnimatorCheck(standbyState);
				}
			}
		}
	}
	void Role2AnimatorControl()
	{
		AnimatorStateInfo info = role2Animator.GetCurrentAnimatorStateInfo(0);
		if (info.IsName(role2State))
		{
			role2Animator.SetBool(role2State, false);
			if (info.IsName(standbyState))
			{
				return;
			}
			if (info.normalizedTime >= 1)
			{
				Role2PlayAnimator(standbyState);
			}
		}
	}

	public void ShanErGuang1()
	{
		Role2PlayAnimator(role2BeishanState);
		controlPanel.ShanErGuang1();
	}
	public void ShanErGuang2()
	{
		Role2PlayAnimator(role2BeishanState2);
		controlPanel.ShanErGuang2();
	}
	public void GuZhang()
	{
		audioSource.PlayOneShot(guzhangClip);
	}

	public void PlayShanErGuangSound()
	{
		audioSource.PlayOneShot(erguangClip);
	}
	public void PlayShanErGuang()
	{
		// Alternates between erguangState1 and erguangState2 on each call, starting with
		// erguangState1 because the field begins at erguangState2.
		erguanggroup = erguanggroup == erguangState1 ? erguangState2 : erguangState1;
		Role1PlayAnimatorCheck(erguanggroup);
	}
	

	public void Role1PlayAnimatorCheck(string animatorName, bool isContinue = true)
	{
        if (animatorName == standbyState)
        {
            Role1PlayAnimator(animatorName);
        }
        else
        {
            if (isContinue)
            {
                if (anmatorStateList.Count == 0)
                {
                    Role1PlayAnimator(animatorName);
                }
                anmatorStateList.Add(animatorName);
            }
            else
            {
                Role1PlayAnimator(animatorName);
            }
            // For example, three queued animations run at 3x. Standby never changes this value, so
            // after the queue drains it stays at 1, the count when the last animation started.
            Time.timeScale = anmatorStateList.Count;
        }

	}
	void Role1PlayAnimator(string state)
	{
		role1Animator.SetBool(role1State, false);
		role1Animator.SetBool(state, true);
		role1State = state;
		// Each new state starts from the position recorded in Start.
		role1Animator.gameObject.transform.position = role1BeginPosition;
	}
	void Role2PlayAnimator(string state)
	{
		role2Animator.SetBool(role2State, false);
		role2Animator.SetBool(state, true);
		role2State = state;
		role2Animator.gameObject.transform.position = role2BeginPosition;
	}
}
