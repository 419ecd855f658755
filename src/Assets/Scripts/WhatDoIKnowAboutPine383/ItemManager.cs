// WhatDoIKnowAboutPine383/OnClickCone.cs imports this namespace ("using ItemManager;") but takes nothing from it.
// It is declared here so that its using stands.
namespace ItemManager
{
}
