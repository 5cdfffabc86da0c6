/*
 * Checks the shared helpers: text compression round-trips, attribute lookup with a default
 * instance, the cache of types found by attribute, and the Transform extensions that set or shift
 * one position or Euler axis. Each fact builds only what it needs, so the facts do not depend on
 * one another's order.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

public class HelperTests : GameTest
{
	/// <summary>
	/// Test-only attribute whose text field defaults to "none", so a lookup that falls back to a
	/// default instance can be told apart from a real tag.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class TagAttribute : Attribute
	{
		public string text = "none";
	}

	/// <summary>
	/// Carries the tag on the class, on one field and on one parameter, and leaves the method and
	/// the second parameter untagged.
	/// </summary>
	[Tag(text = "class")]
	public class Tagged
	{
		[Tag(text = "field")] public int field;
		public void Method([Tag(text = "param")] int tagged, int plain) { }
	}

	[Fact]
	public void CompressedBytesComeBack()
	{
		// 200000 varied bytes, big enough to exercise compression in more than one block.
		byte[] data = Enumerable.Range(0, 200000).Select(i => (byte)(i * i % 251)).ToArray();
		string packed = CompressionHelper.Compress(data);

		// "ZipStream:" is ten characters long, so Substring(10) below strips exactly this header.
		Assert.StartsWith("ZipStream:", packed);
		Assert.Equal(data, CompressionHelper.Decompress(packed));
		// The same payload behind a header Decompress does not accept yields null.
		Assert.Null(CompressionHelper.Decompress("GZip:" + packed.Substring(10)));
	}

	[Fact]
	public void AttributesAreFoundOrDefaulted()
	{
		MethodInfo method = typeof(Tagged).GetMethod("Method");

		Assert.Equal("class", typeof(Tagged).Attribute<TagAttribute>().text);
		// For types, a missing attribute gives null.
		Assert.Null(typeof(HelperTests).Attribute<TagAttribute>());
		Assert.Equal("class", new Tagged().Attribute<TagAttribute>().text);
		// For plain values, members and parameters, a missing attribute gives a new default
		// instance, so text reads "none".
		Assert.Equal("none", "text".Attribute<TagAttribute>().text);
		Assert.Equal("field", typeof(Tagged).GetField("field").Attribute<TagAttribute>().text);
		Assert.Equal("none", method.Attribute<TagAttribute>().text);
		Assert.Equal("param", method.GetParameters()[0].Attribute<TagAttribute>().text);
		Assert.Equal("none", method.GetParameters()[1].Attribute<TagAttribute>().text);
	}

	/// <summary>Types with an attribute are cached until an assembly is required.</summary>
	[Fact]
	public void TypesByAttributeRescanOnlyWhenAnAssemblyIsRequired()
	{
		// The first call scans the loaded assemblies and caches the result per attribute type.
		Assert.Equal(new[] { typeof(Tagged) }, TypesSerialize.GetTypes(typeof(TagAttribute)));
		TypeBuilder builder = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("Late"), AssemblyBuilderAccess.Run).DefineDynamicModule("Late").DefineType("Late", TypeAttributes.Public);
		builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(TagAttribute).GetConstructor(Type.EmptyTypes), new object[0]));
		Type late = builder.CreateType();

		// A type created after that scan is absent until its assembly is passed to
		// RequireAssembly, which forces a rescan.
		Assert.DoesNotContain(late, TypesSerialize.GetTypes(typeof(TagAttribute)));
		TypesSerialize.RequireAssembly(late.Assembly);
		Assert.Contains(late, TypesSerialize.GetTypes(typeof(TagAttribute)));
	}

	[Fact]
	public void TransformsMoveAndTurnOneAxisAtATime()
	{
		Transform t = new GameObject("T").transform;
		t.position = new Vector3(1f, 2f, 3f);
		t.setPositionX(4f);
		t.setPositionY(5f);
		t.setPositionZ(6f);
		Assert.Equal(new Vector3(4f, 5f, 6f), t.position);
		t.shiftPositionX(1f);
		t.shiftPositionY(2f);
		t.shiftPositionZ(3f);
		Assert.Equal(new Vector3(5f, 7f, 9f), t.position);

		t.eulerAngles = new Vector3(10f, 20f, 30f);
		t.setEulerX(40f);
		t.setEulerY(-90f);
		t.setEulerZ(60f);
		// Unity normalizes the angles to 0..360: setEulerY(-90) reads back as 270.
		Assert.Equal(new Vector3(40f, 270f, 60f), t.eulerAngles);
		t.shiftEulerX(330f);
		t.shiftEulerY(100f);
		t.shiftEulerZ(-70f);
		// Each shift adds to the current angle and then wraps: 40+330=370→10, 270+100=370→10,
		// 60-70=-10→350.
		Assert.Equal(new Vector3(10f, 10f, 350f), t.eulerAngles);
	}
}
