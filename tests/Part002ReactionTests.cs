/*
 * Tests the objective and reaction components: objectives that complete from object state,
 * animations or painting; reactions that follow an ActiveState flag; and drag, drop, fade and
 * small UI helpers. Counting is watched through a CountReaction whose AddCurrent is wired to the
 * events under test, and a high _target keeps it from completing. Other events are made visible by
 * wiring them to a marker object's SetActive false.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>U1 to U7: objectives, reactions, drag and drop, fades, painting, small UI. An object whose
/// Awake reads its fields is made under the inactive Off and woken with Off, as a scene loads it.</summary>
public class Part002ReactionTests : Scene
{
	/// <summary>
	/// The trailing newline lets the test put more script lines directly after it.
	/// </summary>
	const string Off = "new Off\ncall Off.SetActive false\n";

	[Fact]
	public void U1_StateCheck_and_animations_complete_after_the_clip_plus_offset()
	{
		// The objective completes only when both listed objects are inactive; each short wait
		// gives its check a frame to run.
		Run("new X\nnew Y\nnew S StateChecKObjective\nset S._objects @X,@Y\ncall X.SetActive false\nwait 0.04");
		Assert.False(Get<bool>("S.IsComplete"));
		Run("call Y.SetActive false\nwait 0.04");
		Assert.True(Get<bool>("S.IsComplete"));
		// The Animator's second clip, pour1, lasts 2 seconds. The legacy Animation plays pour,
		// which lasts 1 second, and OnStartEvent is shown by hiding Started.
		Run("new A Animator\nnew P PlayAnimation\nset P._animator @A\nset A.runtimeAnimatorController c\nset A.runtimeAnimatorController.animationClips idle,pour1\nset A.runtimeAnimatorController.animationClips[1].length 2\nnew Started\non P.OnStartEvent Started.SetActive false\n"
			+ "new L PlayLegacyAnimation Animation\nset L.Animation @L\nset L.AnimationName pour\nset L.clips idle,pour\nset L.clips[0].length 3\nset L.clips[1].length 1\ncall P.Play\ncall L.Play\nwait 1.28");
		Assert.Equal("pour1", Get<string>("A.state"));
		Assert.False(Get<bool>("Started.activeSelf"));
		Assert.Equal("pour", Get<string>("L.played"));
		// The legacy animation is still incomplete at 1.28 seconds and complete at 1.32; the
		// Animator one is still incomplete at 2.26 seconds and complete at 2.32.
		Assert.False(Get<bool>("L.IsComplete"));
		Run("wait 0.04");
		Assert.True(Get<bool>("L.IsComplete"));
		Run("wait 0.94");
		Assert.False(Get<bool>("P.IsComplete"));
		Run("wait 0.06");
		Assert.True(Get<bool>("P.IsComplete"));
	}

	[Fact]
	public void U2_ProgressiveObjective_shows_its_reactions_in_turn_and_completes_past_the_last()
	{
		// P wakes with Off, shows only the first reaction, and each NextTarget hides the current
		// one and shows the next. A call after the last one hides it and completes.
		Run("new R0 DisplayReaction\nnew R1 DisplayReaction\n" + Off + "new P ProgressiveObjective in Off\nset P._objectives @R0,@R1\ncall Off.SetActive true");
		Assert.True(Get<bool>("R0.activeSelf"));
		Assert.False(Get<bool>("R1.activeSelf"));
		Run("call P.NextTarget");
		Assert.False(Get<bool>("R0.activeSelf"));
		Assert.True(Get<bool>("R1.activeSelf"));
		Assert.False(Get<bool>("P.IsComplete"));
		Run("call P.NextTarget");
		Assert.False(Get<bool>("R1.activeSelf"));
		Assert.True(Get<bool>("P.IsComplete"));
	}

	[Fact]
	public void U2_KeepAlive_and_Improved_complete_on_their_last_reaction()
	{
		// With KeepAlive, earlier reactions stay shown. With three reactions, the second
		// NextTarget reaches the last one and completes.
		Run("new R0 DisplayReaction\nnew R1 DisplayReaction\nnew R2 DisplayReaction\n" + Off + "new K KeepAliveProgressObjective in Off\nset K._objectives @R0,@R1,@R2\nset K.KeepAlive true\ncall Off.SetActive true\ncall K.NextTarget");
		Assert.False(Get<bool>("K.IsComplete"));
		Run("call K.NextTarget");
		Assert.True(Get<bool>("K.IsComplete"));
		Assert.True(Get<bool>("R0.activeSelf") && Get<bool>("R1.activeSelf") && Get<bool>("R2.activeSelf"));
		// After two Next calls only I1 is shown. Four calls complete the objective with progress
		// at 2, the last index, not beyond.
		Run("new I0 DisplayReaction\nnew I1 DisplayReaction\nnew I2 DisplayReaction\n" + Off + "new I ImprovedProgressiveObjective in Off\nset I.objectives @I0,@I1,@I2\ncall Off.SetActive true\ncall I.Next\ncall I.Next");
		Assert.False(Get<bool>("I0.activeSelf"));
		Assert.True(Get<bool>("I1.activeSelf"));
		Assert.False(Get<bool>("I.IsComplete"));
		Run("call I.Next\ncall I.Next");
		Assert.True(Get<bool>("I.IsComplete"));
		Assert.True(Get<bool>("I2.activeSelf"));
		Assert.Equal(2, Get<int>("I.progress"));
	}

	[Fact]
	public void U3_ReactionsGroup_passes_its_state_to_each_reaction()
	{
		// C's parent is cleared, and its three children are gone as soon as the group turns on.
		Run("new A ActivateReaction\ncall A.SetActive false\nnew D DisplayReaction\nnew T\nnew S SetObjectState\nset S.target @T\nnew E ExecuteReaction\nnew On\nnew Gone\n"
			+ "on E.OnActivated On.SetActive false\non E.OnDeactivated Gone.SetActive false\nnew C CleanupReaction\nnew c1 in C\nnew c2 in C\nnew c3 in C\nset C._parent null\n"
			+ "new G ReactionsGroup\nset G._reactions @A,@D,@S,@E,@C\nset G.ActiveState true");
		Assert.True(Get<bool>("A.activeSelf") && Get<bool>("D.activeSelf") && Get<bool>("T.activeSelf"));
		Assert.False(Get<bool>("On.activeSelf"));
		Assert.Equal(0, Get<Transform>("C.transform").childCount);
		// Turning the group off leaves ActivateReaction's object active, hides the other shown
		// objects and fires OnDeactivated.
		Run("set G.ActiveState false");
		Assert.True(Get<bool>("A.activeSelf"));
		Assert.False(Get<bool>("D.activeSelf") || Get<bool>("T.activeSelf") || Get<bool>("Gone.activeSelf"));
	}

	[Fact]
	public void U3_Cut_completes_and_Wait_reactions_fire_after_their_time_ImprovedWait_once()
	{
		// N's _target of 9 keeps OnCompleted from firing, so _current just counts the events:
		// here, one for the cut.
		Run("new Cut GrilledCheeseCut\nnew R CompleteReaction\nset R._cut @Cut\nnew N CountReaction\nset N._target 9\non R._onComplete N.AddCurrent\nwait 0.1\ncall Cut.Cut\nwait 0.1");
		Assert.Equal(1, Get<int>("N._current"));
		Run(Off + "new W WaitReaction in Off\nset W.WaitTime 1\non W.OnComplete N.AddCurrent\nnew IW ImprovedWaitReaction\nset IW.WaitTime 0.5\non IW.OnComplete N.AddCurrent\ncall Off.SetActive true\ncall IW.Activate\nwait 0.48");
		// At 0.48 seconds the 0.5-second ImprovedWait has not fired; by 0.52 it has.
		Assert.Equal(1, Get<int>("N._current"));
		Run("wait 0.04");
		Assert.Equal(2, Get<int>("N._current"));
		// After another Activate and 0.6 seconds, the count is 3.
		Run("call IW.Activate\nwait 0.6");
		Assert.Equal(3, Get<int>("N._current"));
		// Toggling IW off and on with ActiveState true adds no count.
		Run("set IW.ActiveState true\ncall IW.SetActive false\ncall IW.SetActive true\nwait 0.6");
		Assert.Equal(3, Get<int>("N._current"));
	}

	[Fact]
	public void U3_CountReaction_fires_only_at_its_target()
	{
		// Two AddCurrent calls against a target of 3 fire nothing; the third fires OnCompleted.
		Run("new N CountReaction\nset N._target 3\nnew Hit\non N.OnCompleted Hit.SetActive false\ncall N.AddCurrent\ncall N.AddCurrent");
		Assert.True(Get<bool>("Hit.activeSelf"));
		Run("call N.AddCurrent");
		Assert.False(Get<bool>("Hit.activeSelf"));
	}

	[Fact]
	public void U4_DragReaction_ends_near_its_box_else_snaps_back_and_stays_while_inactive()
	{
		// While its ActiveState is false, the drag neither moves D from 5,5 nor fires EndDrag.
		Run("scene U4\nnew D DragReaction\nset D.localPosition 5,5,0\nnew Ended\non D.EndDrag Ended.SetActive false\nset D._snapBack false\ndrag D 1 1");
		Assert.True(Get<bool>("Ended.activeSelf"));
		Assert.Equal(new Vector3(5, 5, 0), Get<Vector3>("D.localPosition"));
		// A drop at 50,50, far from the box, with _snapBack set sends D back to 5,5 without
		// EndDrag; the drop at 1,1 then fires it.
		Run("set D.ActiveState true\nset D._snapBack true\ndrag D 50 50");
		Assert.True(Get<bool>("Ended.activeSelf"));
		Assert.Equal(new Vector3(5, 5, 0), Get<Vector3>("D.localPosition"));
		Run("drag D 1 1");
		Assert.False(Get<bool>("Ended.activeSelf"));
	}

	[Fact]
	public void U4_DragDropReaction_sets_the_hovered_target_and_its_first_drop_event_once()
	{
		// Without a hovered target, the drop fires neither event, leaves the target image off and
		// returns DD to zero.
		Run("scene U4\nnew T DropTarget\nset T._image.enabled false\nnew DD DragDropReaction\nset DD.ActiveState true\nnew N CountReaction\nset N._target 9\non T.OnDroppedFirstTime N.AddCurrent\non DD.OnDropped N.AddCurrent\ndrag DD 3 3");
		Assert.Equal(0, Get<int>("N._current"));
		Assert.False(Get<bool>("T._image.enabled"));
		Assert.Equal(Vector3.zero, Get<Vector3>("DD.localPosition"));
		// With the target hovered, the drop turns on its image with DD's sprite and fires both
		// events, giving 2. The third drop adds only DD's own event, giving 3.
		Run("hover T enter\ndrag DD 3 3");
		Assert.True(Get<bool>("T._image.enabled"));
		Assert.Same(Get<Sprite>("DD.Sprite"), Get<Sprite>("T._image.sprite"));
		Assert.Equal(2, Get<int>("N._current"));
		Run("drag DD 3 3");
		Assert.Equal(3, Get<int>("N._current"));
	}

	[Fact]
	public void U4_Spawner_drops_a_copy_at_the_pointer_and_a_trigger_reacts()
	{
		// The mouse at 4,6 sets where the clone lands; it is parented to Box, and the trigger
		// enter hides Hit.
		Run("scene U4\nnew Box\nnew Sp Spawner\nset Sp._container @Box\nmouse 4 6\ncall Sp.Spawn\nnew C OnEnterCollisionReaction\nnew Hit\nnew Ball\non C.TriggerEnter Hit.SetActive false\ntrigger C Ball enter");
		Assert.Equal(new Vector3(4, 6, 0), Get<Vector3>("_prefab(Clone).position"));
		Assert.Equal("_sprite", Get<Sprite>("_prefab(Clone).sprite").name);
		Assert.Equal(1, Get<Transform>("Box.transform").childCount);
		Assert.False(Get<bool>("Hit.activeSelf"));
	}

	[Fact]
	public void U5_FadeReaction_reaches_the_end_in_both_directions()
	{
		// At _speed 5, In's alpha rises at 5 per second from 0: after 0.18 seconds 5 × 0.18 = 0.9,
		// and neither fade has completed.
		Run(Off + "new In Image FadeReaction in Off\nset In.image @In\nset In._fadeIn true\nset In._speed 5\nnew Out Image FadeReaction in Off\nset Out.image @Out\nset Out._speed 5\n"
			+ "new InDone\nnew OutDone\non In._onComplete InDone.SetActive false\non Out._onComplete OutDone.SetActive false\ncall Off.SetActive true\nset In.ActiveState true\nset Out.ActiveState true\nwait 0.18");
		Assert.Equal(0.9f, Get<Color>("In.color").a, 3);
		Assert.True(Get<bool>("InDone.activeSelf") && Get<bool>("OutDone.activeSelf"));
		// By 0.22 seconds both fades have completed and Out's alpha is at or below zero.
		Run("wait 0.04");
		Assert.False(Get<bool>("InDone.activeSelf") || Get<bool>("OutDone.activeSelf"));
		Assert.True(Get<Color>("Out.color").a <= 0);
		// Listeners added after completion get no event in the next 0.1 seconds, and In's alpha
		// stays at or below 1.
		Run("new N CountReaction\nset N._target 9\non In._onComplete N.AddCurrent\non Out._onComplete N.AddCurrent\nwait 0.1");
		Assert.Equal(0, Get<int>("N._current"));
		Assert.True(Get<Color>("In.color").a <= 1);
	}

	[Fact]
	public void U5_NewFadeReaction_hides_on_start_and_shows_and_DisplayHandler_displays()
	{
		// With _hideOnStart, the alpha is 0 on waking. Show over _time 1 reaches 0.5 at half time,
		// and Hide over another second brings it back to 0.
		Run(Off + "new F Image NewFadeReaction in Off\nset F._targetImage @F\nset F._hideOnStart true\nset F._time 1\ncall Off.SetActive true");
		Assert.Equal(0f, Get<float>("F.canvasRenderer.alpha"));
		Run("call F.Show\nwait 0.5");
		Assert.Equal(0.5f, Get<float>("F.canvasRenderer.alpha"), 3);
		Run("wait 0.5\ncall F.Hide\nwait 1");
		Assert.Equal(0f, Get<float>("F.canvasRenderer.alpha"), 3);
		// DisplayHandler starts transparent, and Display true sets the alpha to 1.
		Run("new H Image DisplayHandler");
		Assert.Equal(0f, Get<Color>("H.color").a);
		Run("call H.Display true");
		Assert.Equal(1f, Get<Color>("H.color").a);
	}

	[Fact]
	public void U6_PaintObjective_completes_when_every_part_is_painted()
	{
		// Both parts start transparent. Red enters first and then top, which takes Red's color; B
		// stays incomplete until mid enters as well.
		Run("new top Image PaintObject\nnew mid Image PaintObject\nset top.color.a 0\nset mid.color.a 0\nnew Red PaintColor\nset Red.color.r 1\nset Red.color.a 1\n"
			+ "new B PaintObjective\nset B._toPaint @top,@mid\nwait 0.04\ntrigger B Red enter\ntrigger B top enter\nwait 0.04");
		Assert.Equal(new Color(1, 0, 0, 1), Get<Color>("top.color"));
		Assert.False(Get<bool>("B.IsComplete"));
		Run("trigger B mid enter\nwait 0.02");
		Assert.True(Get<bool>("B.IsComplete"));
	}

	[Fact]
	public void U7_SwitchSprite_Toggle_and_ApplyScrollForce()
	{
		// Cap and then Bow leave the bow sprite on Hat. A second click on Bow, with bow already
		// shown, hides Hat.
		Run("new Hat SwitchSprite\nnew Cap Button\nnew Bow Button\non Cap.onClick Hat.ChangeImage cap\non Bow.onClick Hat.ChangeImage bow\nclick Cap\nclick Bow");
		Assert.Equal("bow", Get<Sprite>("Hat.image.sprite").name);
		Assert.True(Get<bool>("Hat.activeSelf"));
		Run("click Bow");
		Assert.False(Get<bool>("Hat.activeSelf"));
		// ToggleActiveState turns an active object off.
		Run("new Tg Toggle\ncall Tg.ToggleActiveState");
		Assert.False(Get<bool>("Tg.activeSelf"));
		// ScrollLeft from 1 gives a position of 0.99; after both calls the velocity is 500,-500.
		Run("new Sc ScrollRect ApplyScrollForce\nset Sc.horizontalNormalizedPosition 1\ncall Sc.ScrollLeft\ncall Sc.ScrollUp");
		Assert.Equal(0.99f, Get<float>("Sc.horizontalNormalizedPosition"));
		Assert.Equal(new Vector2(500, -500), Get<Vector2>("Sc.velocity"));
	}
}
