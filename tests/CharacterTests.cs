/*
 * Builds menu characters from a Wearables set and checks that their accessory objects and Animator
 * parameters follow it. Character creates each one, runs the player loop briefly and records it so
 * Dispose can destroy its GameObject after the test. Variants calls ChangeState many times and
 * collects the distinct AnimVal integers, so a test can assert the whole set of random variants
 * for a state. For example, plain walking yields 0 to 3, while a gun pins walking to 10.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class CharacterTests : IDisposable
{
	readonly List<AIAnimationHandler> built = new List<AIAnimationHandler>();

	AIAnimationHandler Character(Wearables wearables)
	{
		AIAnimationHandler ai = MenuScene.Character(wearables, null);
		built.Add(ai);
		// Gives the new character a short step of the player loop before the test reads its state.
		PlayerLoop.Run(0.02f);
		return ai;
	}

	static int[] Variants(AIAnimationHandler ai, eANIMATIONSTATE state)
	{
		HashSet<int> seen = new HashSet<int>();
		// With 300 calls, a variant that is picked at random is very unlikely to go unseen, so the
		// set equals every value the state can produce.
		for (int i = 0; i < 300; i++)
		{
			ai.ChangeState(state);
			seen.Add(ai.GetComponent<Animator>().GetInteger("AnimVal"));
		}
		// Sorting makes the array comparable with Assert.Equal whatever order the values were
		// first drawn in.
		return seen.OrderBy(n => n).ToArray();
	}

	[Fact]
	public void Accessories_FollowTheWearables_GunWalksVariant10_PlainWalksZeroToThree()
	{
		Wearables wearables = new Wearables { Gun = true, Hat = true, Phone = true };
		AIAnimationHandler armed = Character(wearables);
		Assert.True(armed.obj_Gun.activeSelf);
		Assert.True(armed.obj_Hat.activeSelf);
		Assert.True(armed.obj_Phone.activeSelf);
		Assert.False(armed.obj_Bag.activeSelf);
		Assert.True(armed.GetComponent<Animator>().GetBool("Gun"));
		// The same Wearables instance is changed and SetAccessories is called again, so the test
		// relies on the character reading this object rather than a copy of it.
		wearables.Phone = false;
		armed.SetAccessories();
		Assert.False(armed.obj_Phone.activeSelf);
		Assert.Equal(new[] { 10 }, Variants(armed, eANIMATIONSTATE.Walk));
		Assert.True(armed.GetComponent<Animator>().GetBool("Walk"));
		Assert.Equal(new[] { 0, 1, 2, 3 }, Variants(Character(new Wearables()), eANIMATIONSTATE.Walk));
	}

	[Fact]
	public void Variants_IdleRunAndDeath_FixedWithAGunOrPhone()
	{
		AIAnimationHandler plain = Character(new Wearables());
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, Variants(plain, eANIMATIONSTATE.Idle));
		Assert.Equal(new[] { 0, 1, 2, 3 }, Variants(plain, eANIMATIONSTATE.Run));
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, Variants(plain, eANIMATIONSTATE.Dead));
		// A phone pins idle to 10 but leaves death random over 0 to 5; a gun pins both run and
		// death.
		Assert.Equal(new[] { 10 }, Variants(Character(new Wearables { Phone = true }), eANIMATIONSTATE.Idle));
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, Variants(Character(new Wearables { Phone = true }), eANIMATIONSTATE.Dead));
		AIAnimationHandler armed = Character(new Wearables { Gun = true });
		Assert.Equal(new[] { 10 }, Variants(armed, eANIMATIONSTATE.Run));
		Assert.Equal(new[] { 10 }, Variants(armed, eANIMATIONSTATE.Dead));
	}

	[Fact]
	public void Injury_ReplaysTheState_DeathStopsTheAgent()
	{
		AIAnimationHandler ai = Character(new Wearables());
		ai.ChangeState(eANIMATIONSTATE.Run);
		// Injury sets the Injury flag and AnimVal 10, yet mAnimState stays Run, so the current
		// state is replayed rather than replaced.
		ai.SetInjury();
		Animator animator = ai.GetComponent<Animator>();
		Assert.True(animator.GetBool("Injury"));
		Assert.Equal(10, animator.GetInteger("AnimVal"));
		Assert.Equal(eANIMATIONSTATE.Run, ai.mAnimState);
		ai.ChangeState(eANIMATIONSTATE.Dead);
		Assert.True(animator.GetBool("Dead"));
		Assert.False(ai.GetComponent<NavMeshAgent>().enabled);
	}

	public void Dispose()
	{
		foreach (AIAnimationHandler ai in built) { UnityEngine.Object.Destroy(ai.gameObject); }
	}
}
